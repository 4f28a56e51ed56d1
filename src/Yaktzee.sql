-- The database the machine player learns into. Yaktzee.sdf and "Yaktzee - Original.sdf" are
-- made from this script (see README). Rows are read in ID order, which is part of the layout:
-- the engine reads some rows by position and some by RowName.

-- First-roll odds (0 to 99, 100 only where the diagnosis already makes the category), one row per Diagnosis.
CREATE TABLE CategoryDiagnosis (
    ID int NOT NULL PRIMARY KEY,
    RowName nvarchar(50) NOT NULL,
    Ones smallint NOT NULL,
    Twos smallint NOT NULL,
    Threes smallint NOT NULL,
    Fours smallint NOT NULL,
    Fives smallint NOT NULL,
    Sixes smallint NOT NULL,
    ThreeOfAKind smallint NOT NULL,
    FourOfAKind smallint NOT NULL,
    FullHouse smallint NOT NULL,
    SmallStraight smallint NOT NULL,
    LargeStraight smallint NOT NULL,
    Yaktzee smallint NOT NULL,
    Chance smallint NOT NULL
);
INSERT INTO CategoryDiagnosis VALUES (1, 'FiveAlike', 31, 31, 31, 31, 31, 31, 100, 100, 100, 44, 14, 100, 40);
INSERT INTO CategoryDiagnosis VALUES (2, 'FourAlike', 34, 34, 34, 34, 34, 34, 100, 100, 31, 48, 16, 31, 40);
INSERT INTO CategoryDiagnosis VALUES (3, 'ThreeAlike', 38, 38, 38, 38, 38, 38, 100, 52, 44, 52, 19, 9, 40);
INSERT INTO CategoryDiagnosis VALUES (4, 'TwoPair', 37, 37, 37, 37, 37, 37, 69, 23, 56, 54, 20, 3, 40);
INSERT INTO CategoryDiagnosis VALUES (5, 'OnePair', 36, 36, 36, 36, 36, 36, 71, 24, 40, 61, 24, 3, 40);
INSERT INTO CategoryDiagnosis VALUES (6, 'FiveInARow', 26, 36, 36, 36, 36, 26, 54, 13, 19, 100, 100, 1, 40);
INSERT INTO CategoryDiagnosis VALUES (7, 'FourInARowOpen', 17, 43, 43, 43, 43, 17, 69, 23, 27, 100, 56, 3, 40);
INSERT INTO CategoryDiagnosis VALUES (8, 'FourInARowClosed', 32, 29, 41, 41, 29, 32, 64, 20, 25, 100, 31, 2, 40);
INSERT INTO CategoryDiagnosis VALUES (9, 'ThreeInARowOpen', 25, 33, 49, 49, 33, 25, 74, 27, 34, 80, 29, 4, 40);
INSERT INTO CategoryDiagnosis VALUES (10, 'ThreeInARowClosed', 37, 37, 31, 31, 37, 37, 69, 24, 30, 52, 24, 3, 40);
INSERT INTO CategoryDiagnosis VALUES (11, 'TwoInARowOpen', 31, 36, 41, 41, 36, 31, 77, 31, 40, 56, 23, 5, 40);
INSERT INTO CategoryDiagnosis VALUES (12, 'TwoInARowClosed', 40, 40, 26, 26, 40, 40, 73, 27, 35, 48, 21, 4, 40);
INSERT INTO CategoryDiagnosis VALUES (13, 'TwoInARow2', 43, 43, 17, 17, 43, 43, 69, 23, 27, 41, 18, 3, 40);
INSERT INTO CategoryDiagnosis VALUES (14, 'SingleDie1', 35, 35, 35, 35, 35, 35, 74, 29, 37, 62, 26, 5, 40);
INSERT INTO CategoryDiagnosis VALUES (15, 'SingleDie2', 35, 35, 35, 35, 35, 35, 74, 29, 37, 62, 26, 5, 40);
INSERT INTO CategoryDiagnosis VALUES (16, 'SingleDie3', 35, 35, 35, 35, 35, 35, 73, 27, 34, 62, 27, 4, 40);
INSERT INTO CategoryDiagnosis VALUES (17, 'SingleDie4', 34, 34, 34, 34, 34, 34, 67, 21, 26, 69, 32, 3, 40);
INSERT INTO CategoryDiagnosis VALUES (18, 'SingleDie5', 33, 33, 33, 33, 33, 33, 54, 13, 19, 84, 54, 1, 40);

-- Learning counters, one row per Diagnosis.
CREATE TABLE GoodRollNumbers (
    ID int NOT NULL PRIMARY KEY,
    RowName nvarchar(50) NOT NULL,
    Ones smallint NOT NULL,
    Twos smallint NOT NULL,
    Threes smallint NOT NULL,
    Fours smallint NOT NULL,
    Fives smallint NOT NULL,
    Sixes smallint NOT NULL,
    ThreeOfAKind smallint NOT NULL,
    FourOfAKind smallint NOT NULL,
    FullHouse smallint NOT NULL,
    SmallStraight smallint NOT NULL,
    LargeStraight smallint NOT NULL,
    Yaktzee smallint NOT NULL,
    Chance smallint NOT NULL
);
INSERT INTO GoodRollNumbers VALUES (1, 'FiveAlike', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (2, 'FourAlike', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (3, 'ThreeAlike', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (4, 'TwoPair', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (5, 'OnePair', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (6, 'FiveInARow', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (7, 'FourInARowOpen', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (8, 'FourInARowClosed', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (9, 'ThreeInARowOpen', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (10, 'ThreeInARowClosed', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (11, 'TwoInARowOpen', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (12, 'TwoInARowClosed', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (13, 'TwoInARow2', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (14, 'SingleDie1', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (15, 'SingleDie2', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (16, 'SingleDie3', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (17, 'SingleDie4', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO GoodRollNumbers VALUES (18, 'SingleDie5', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);

CREATE TABLE BadRollNumbers (
    ID int NOT NULL PRIMARY KEY,
    RowName nvarchar(50) NOT NULL,
    Ones smallint NOT NULL,
    Twos smallint NOT NULL,
    Threes smallint NOT NULL,
    Fours smallint NOT NULL,
    Fives smallint NOT NULL,
    Sixes smallint NOT NULL,
    ThreeOfAKind smallint NOT NULL,
    FourOfAKind smallint NOT NULL,
    FullHouse smallint NOT NULL,
    SmallStraight smallint NOT NULL,
    LargeStraight smallint NOT NULL,
    Yaktzee smallint NOT NULL,
    Chance smallint NOT NULL
);
INSERT INTO BadRollNumbers VALUES (1, 'FiveAlike', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (2, 'FourAlike', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (3, 'ThreeAlike', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (4, 'TwoPair', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (5, 'OnePair', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (6, 'FiveInARow', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (7, 'FourInARowOpen', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (8, 'FourInARowClosed', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (9, 'ThreeInARowOpen', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (10, 'ThreeInARowClosed', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (11, 'TwoInARowOpen', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (12, 'TwoInARowClosed', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (13, 'TwoInARow2', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (14, 'SingleDie1', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (15, 'SingleDie2', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (16, 'SingleDie3', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (17, 'SingleDie4', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO BadRollNumbers VALUES (18, 'SingleDie5', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);

-- Rows 1, 4, 5, 6, 8 and 9 (from 0) are written by position.
CREATE TABLE StoredCategories (
    ID int NOT NULL PRIMARY KEY,
    RowName nvarchar(50) NOT NULL,
    Ones smallint NOT NULL,
    Twos smallint NOT NULL,
    Threes smallint NOT NULL,
    Fours smallint NOT NULL,
    Fives smallint NOT NULL,
    Sixes smallint NOT NULL,
    ThreeOfAKind smallint NOT NULL,
    FourOfAKind smallint NOT NULL,
    FullHouse smallint NOT NULL,
    SmallStraight smallint NOT NULL,
    LargeStraight smallint NOT NULL,
    Yaktzee smallint NOT NULL,
    Chance smallint NOT NULL
);
INSERT INTO StoredCategories VALUES (1, 'StoredOptimalPoints', 3, 6, 9, 12, 15, 18, 22, 13, 22, 29, 32, 16, 22);
INSERT INTO StoredCategories VALUES (2, 'StoredBadRollPercentile', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO StoredCategories VALUES (3, 'StoredAverageScoreBoard', 2, 5, 8, 12, 15, 19, 22, 13, 22, 29, 32, 16, 22);
INSERT INTO StoredCategories VALUES (4, 'StoredOptimalPosition', 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7);
INSERT INTO StoredCategories VALUES (5, 'StoredAveragePosition', 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7);
INSERT INTO StoredCategories VALUES (6, 'StoredAverageQualifies', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO StoredCategories VALUES (7, 'StoredSum', 2, 5, 8, 12, 15, 19, 22, 13, 22, 29, 32, 16, 22);
INSERT INTO StoredCategories VALUES (8, 'StoredAvg', 2, 5, 8, 12, 15, 19, 22, 13, 22, 29, 32, 16, 22);
INSERT INTO StoredCategories VALUES (9, 'StoredQualifiesSum', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO StoredCategories VALUES (10, 'StoredPositionDiffSum', 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7);
INSERT INTO StoredCategories VALUES (11, 'OriginalStoredSum', 2, 5, 8, 12, 15, 19, 22, 13, 22, 29, 32, 16, 22);
INSERT INTO StoredCategories VALUES (12, 'OriginalStoredQualifiesSum', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO StoredCategories VALUES (13, 'OriginalStoredPositionDiffSum', 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7);

-- 1 where two categories are made by the same dice, one row per Category.
CREATE TABLE StoredCompatibles (
    ID int NOT NULL PRIMARY KEY,
    RowName nvarchar(50) NOT NULL,
    Ones smallint NOT NULL,
    Twos smallint NOT NULL,
    Threes smallint NOT NULL,
    Fours smallint NOT NULL,
    Fives smallint NOT NULL,
    Sixes smallint NOT NULL,
    ThreeOfAKind smallint NOT NULL,
    FourOfAKind smallint NOT NULL,
    FullHouse smallint NOT NULL,
    SmallStraight smallint NOT NULL,
    LargeStraight smallint NOT NULL,
    Yaktzee smallint NOT NULL,
    Chance smallint NOT NULL
);
INSERT INTO StoredCompatibles VALUES (1, 'Ones', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO StoredCompatibles VALUES (2, 'Twos', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO StoredCompatibles VALUES (3, 'Threes', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO StoredCompatibles VALUES (4, 'Fours', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO StoredCompatibles VALUES (5, 'Fives', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO StoredCompatibles VALUES (6, 'Sixes', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO StoredCompatibles VALUES (7, 'ThreeOfAKind', 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 1, 0);
INSERT INTO StoredCompatibles VALUES (8, 'FourOfAKind', 0, 0, 0, 0, 0, 0, 1, 0, 1, 0, 0, 1, 0);
INSERT INTO StoredCompatibles VALUES (9, 'FullHouse', 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 1, 0);
INSERT INTO StoredCompatibles VALUES (10, 'SmallStraight', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, 0);
INSERT INTO StoredCompatibles VALUES (11, 'LargeStraight', 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, 0, 0);
INSERT INTO StoredCompatibles VALUES (12, 'Yaktzee', 0, 0, 0, 0, 0, 0, 1, 1, 1, 0, 0, 0, 0);
INSERT INTO StoredCompatibles VALUES (13, 'Chance', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);

CREATE TABLE Summary (
    ID int NOT NULL PRIMARY KEY,
    RowName nvarchar(50) NOT NULL,
    RowValue smallint NOT NULL,
    SavedValue smallint NOT NULL
);
INSERT INTO Summary VALUES (1, 'StoredAverageBonus', 0, 0);
INSERT INTO Summary VALUES (2, 'StoredAverageGrandTotal', 240, 240);
INSERT INTO Summary VALUES (3, 'GamesPlayedGrandTotal', 0, 0);
INSERT INTO Summary VALUES (4, 'GamesPlayedSubTotal', 1, 1);
INSERT INTO Summary VALUES (5, 'AudioFeedbackOn', 0, 0);
INSERT INTO Summary VALUES (6, 'TenGameAverage', 0, 0);

CREATE TABLE WeightingFactor (
    ID int NOT NULL PRIMARY KEY,
    RowName nvarchar(50) NOT NULL,
    RowValue smallint NOT NULL,
    SavedValue smallint NOT NULL
);
INSERT INTO WeightingFactor VALUES (1, 'OddsWeightingFactor', 40, 40);
INSERT INTO WeightingFactor VALUES (2, 'PointsWeightingFactor', 30, 30);
INSERT INTO WeightingFactor VALUES (3, 'PositionWeightingFactor', 20, 20);
INSERT INTO WeightingFactor VALUES (4, 'CompatibleWeightingFactor', 10, 10);

-- The last five games, oldest first.
CREATE TABLE PreviousTotals (
    ID int NOT NULL PRIMARY KEY,
    RowName nvarchar(50) NOT NULL,
    GrandTotal smallint NOT NULL,
    OverQualifies tinyint NOT NULL,
    BadCategories tinyint NOT NULL,
    PositionDifferences tinyint NOT NULL,
    BonusEarned bit NOT NULL
);
INSERT INTO PreviousTotals VALUES (1, 'Game1', 240, 0, 0, 0, 0);
INSERT INTO PreviousTotals VALUES (2, 'Game2', 240, 0, 0, 0, 0);
INSERT INTO PreviousTotals VALUES (3, 'Game3', 240, 0, 0, 0, 0);
INSERT INTO PreviousTotals VALUES (4, 'Game4', 240, 0, 0, 0, 0);
INSERT INTO PreviousTotals VALUES (5, 'Game5', 240, 0, 0, 0, 0);
