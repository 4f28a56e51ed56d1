/*
 * Plays and learns a five-dice, thirteen-category scoring game for machine players, and keeps
 * score for a Human one. For each roll TakeTurn records the dice's groupings as face values in
 * RollDiagnosis, rates every open category and grouping on odds, points, position and
 * compatibility, blends these with four learned weights, and lets MakeDecision and KeepOrRoll
 * choose a target and mark dice to throw. FinalizeTurn fills one category. FinalizeGame folds the
 * game into stored averages and weights and writes them through table adapters, which
 * InitializeMemory reads back. The call order is InitializeGame, then per turn TakeTurn one to
 * three times and FinalizeTurn, over thirteen turns, then FinalizeGame.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using WPFApplicationX.Properties;
using System.Windows;
using WPFApplicationX.YaktzeeCompactDataSetTableAdapters;
using System.ComponentModel;
using MessagePortalX;

namespace WPFApplicationX
{
    /// <summary>
    /// Implements INotifyPropertyChanged so a view can bind RollNumberX, RollTurnX, CurrentUpdate
    /// and LearnedUpdate. Every other field is plain state shared between the steps of a roll, a
    /// turn and a game. Each public entry point therefore depends on the fields that earlier calls
    /// left behind, and the order of calls described for TakeTurn, FinalizeTurn and FinalizeGame
    /// has to be kept.
    /// </summary>
    public class YaktzeeEngine : INotifyPropertyChanged
    {
        #region Variables

        // DiagnosticVariables.  Use this lot to test.
        private bool DebugLevel1 = true;
        private bool DebugLevel2 = true;
        private bool DebugLevel3 = true;
        private bool DebugLevel4 = true;
        // DiagnosticVariables

        #region EventType
        // Event handling
        protected void OnPropertyChanged(string name)
        {
            // Copies the delegate to a local before the null check, so a subscriber removed on
            // another thread between the check and the call can't leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Raised by AudioFeedback right after LoadintoCategory fills a category. Both events
        /// receive PlayerTypeX as the sender and null as the argument. AudioFeedback invokes them
        /// directly, so with no subscriber attached the call throws and ends up in AudioFeedback's
        /// catch.
        /// </summary>
        public event GoodRollEvent GoodRollDetected;
        public event BadRollEvent BadRollDetected;

        /// <summary>
        /// Backing field of PlayerTypeX. TakeTurn, FinalizeTurn and InitializeGame branch on it to
        /// separate the machine players from a Human one.
        /// </summary>
        private PlayerType _PlayerType;
        public PlayerType PlayerTypeX
        {
            get { return this._PlayerType; }
            // Setting the player type also pushes it into Dice, so the dice object and the engine
            // agree on who is rolling.
            set { this._PlayerType = value; Dice.PlayerTypeX = value; }
        }
        #endregion
        /// <summary>
        /// Backing field of RollNumberX. It starts at 1, so a fresh engine is at roll 1 without
        /// calling the setter.
        /// </summary>
        private int _RollNumberX = 1;
        public int RollNumberX
        {
            get { return this._RollNumberX; }

            // Accepts only 1 to 3. Any other value throws ApplicationException before the field
            // changes. This is why TakeTurn checks for a value below 3 before adding one, and
            // AutomatedGame resets to 1 after roll 3.
            set
            {
                if (value >= 1 && value <= 3)
                {
                    this._RollNumberX = value;
                }
                else
                {
                    throw new ApplicationException("Value out of range.");
                }
                // Notification fires only after a valid assignment, because an invalid one has
                // already thrown.
                OnPropertyChanged("RollNumberX");
            }
        }
        /// <summary>
        /// Backing field of RollTurnX, one turn per category, starting at 1.
        /// </summary>
        private int _RollTurnX = 1;
        public int RollTurnX
        {
            get { return this._RollTurnX; }

            // Accepts only 1 to 13. AutomatedGame therefore stops at 13 by setting
            // AllCategoriesFilled rather than incrementing, because 14 would throw.
            set
            {
                if (value >= 1 && value <= 13)
                {
                    this._RollTurnX = value;
                }
                else
                {
                    throw new ApplicationException("Value out of range.");
                }
                OnPropertyChanged("RollTurnX");
            }
        }
        /// <summary>
        /// Text of the current turn's diagnostic log for a bound view. TakeTurn empties it at roll
        /// 1 and sets it to stringbuilderX's text after each machine roll. FinalizeTurn sets it
        /// once more after the category is filled.
        /// </summary>
        private string _CurrentUpdate = String.Empty;
        public string CurrentUpdate
        {
            get { return this._CurrentUpdate; }

            set
            {
                // Raises PropertyChanged on every assignment, even when the text is unchanged, so
                // a bound view refreshes each time.
                this._CurrentUpdate = value;
                OnPropertyChanged("CurrentUpdate");
            }
        }
        /// <summary>
        /// Text of the learned-memory report. InitializeGame sets it from the freshly loaded
        /// tables, and FinalizeGame sets it after the database update.
        /// </summary>
        private string _LearnedUpdate = String.Empty;
        public string LearnedUpdate
        {
            get { return this._LearnedUpdate; }

            set
            {
                // Like CurrentUpdate, the notification fires on every assignment.
                this._LearnedUpdate = value;
                OnPropertyChanged("LearnedUpdate");
            }
        }

        /// <summary>
        /// The live dice. DieCollection holds the five face values, and Account holds the count of
        /// each face, which the FindAndLoad methods read. ThrowAways is the per-die flag that
        /// KeepOrRoll sets: true for a die to throw again, false for a keeper.
        /// </summary>
        public DiceObject Dice = new DiceObject();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Denominator for every points rating: the sum of the 13 stored optimal category points
        /// plus the 35 that TakeTurn passes in. GetAllStoredPoints rebuilds it on every machine
        /// roll.
        /// </summary>
        public FinalScoreRange AllPoints = new FinalScoreRange();
        /// <summary>
        /// Scoreboard of the game in progress. The engine writes CategoryOpen, CategoryScore and
        /// the per-category display strings. It only reads totals such as CurrentBonus,
        /// CurrentPlusMinus and GrandTotal.
        /// </summary>
        public ScoreBoardObject ScoreBoard = new ScoreBoardObject();
        /// <summary>
        /// One entry per Diagnosis holding a face value, or for a run its lowest face; 0 means the
        /// grouping is absent. It is rebuilt on each roll by InitializeRollDiagnosis and the three
        /// FindAndLoad methods, and read by nearly every rating and decision step.
        /// </summary>
        private DiagArray0To6 RollDiagnosis = new DiagArray0To6();
        /// <summary>
        /// Number of top categories (Ones to Sixes) still open, refreshed by PlusMinusFactor. The
        /// bonus share in VariablePointsRating and GetQualifyInfo is divided by it.
        /// </summary>
        private DieValues OpenTopCategories = new DieValues();
        public BonusRange StoredAverageBonus = new BonusRange();
        /// <summary>
        /// Blended 0 to 100 score per category and diagnosis from GetDecisionInfo. MakeDecision
        /// searches it for its highest non-zero open entry.
        /// </summary>
        private CatDiagArray0To100 RollDecision = new CatDiagArray0To100();
        /// <summary>
        /// Per-roll odds table. GetBestOddsRating creates every cell, copies from StoredOddsRanking
        /// and scales by roll number; VariableOddsRating then overwrites the Ones to Sixes rows.
        /// </summary>
        private CatDiagArray0To100 BestOddsRanking = new CatDiagArray0To100();
        /// <summary>
        /// Good and bad counters per first-roll category and diagnosis. StoredOddsUpdater adds to
        /// them, each capped at 100; InitializeMemory loads them and UpdateDatabase saves them.
        /// </summary>
        private CatDiagArray0To100 StoredGoodRolls = new CatDiagArray0To100();
        private CatDiagArray0To100 StoredBadRolls = new CatDiagArray0To100();
        /// <summary>
        /// Learned odds loaded from the CategoryDiagnosis table. The engine reads this table but
        /// never writes it back.
        /// </summary>
        private CatDiagArray0To100 StoredOddsRanking = new CatDiagArray0To100();
        /// <summary>
        /// Per-category 0 to 100 ratings from GetPointsRating with VariablePointsRating,
        /// GetPositionRating and GetCompatibleRating, rebuilt on every machine roll.
        /// </summary>
        private CatArray0To100 BestPointsRanking = new CatArray0To100();
        private CatArray0To100 BestPositionRanking = new CatArray0To100();
        private CatArray0To100 BestCompatibleRanking = new CatArray0To100();
        /// <summary>
        /// Per-category percentile that AfterGameUpDate moves up or down by one per game. It is
        /// saved in row 1 of StoredCategories.
        /// </summary>
        private CatArray0To100 StoredBadRollPercentile = new CatArray0To100();
        /// <summary>
        /// Turn number at which each category was filled this game, set by AfterRollUpdate.
        /// AfterGameUpDate compares it with the optimal position, and UpdateDatabase sums it.
        /// </summary>
        private CatArray0To13 CurrentPositionRange = new CatArray0To13();
        /// <summary>
        /// Category-by-category compatibility flags. The stored matrix is loaded from
        /// StoredCompatibles. The current one is copied from it on each InitializeGame and loses
        /// the row and column of every category filled, through AfterRollUpdate.
        /// </summary>
        private CatCatArraybool StoredCompatibleRanking = new CatCatArraybool();
        private CatCatArraybool CurrentCompatibleRanking = new CatCatArraybool();
        /// <summary>
        /// StoredOptimalPosition is read by GetPositionRating and AfterGameUpDate.
        /// StoredAveragePosition is recomputed from running sums by UpdateDatabase.
        /// </summary>
        private CatArray0To13 StoredOptimalPosition = new CatArray0To13();
        private CatArray0To13 StoredAveragePosition = new CatArray0To13();
        /// <summary>
        /// Filled by GetQualifyInfo for the final choice. For each open category it holds what the
        /// category would score with these dice and the stored average minus that score. Closed
        /// categories get 0 and 63.
        /// </summary>
        private CatArraybyte DecisionScoreBoard = new CatArraybyte();
        private CatArraybyte DifferenceFromAverage = new CatArraybyte();
        /// <summary>
        /// StoredOptimalPoints comes from the StoredOptimalPoints row of StoredCategories.
        /// StoredAverageScoreBoard comes from the StoredAvg row.
        /// </summary>
        private CatArray0To50 StoredOptimalPoints = new CatArray0To50();
        private CatArray0To50 StoredAverageScoreBoard = new CatArray0To50();
        /// <summary>
        /// Per category, whether the current dice qualify. GetQualifyInfo sets it;
        /// GetFinalCategoryChoice, LoadintoCategory and AudioFeedback read it.
        /// </summary>
        private CatArraybool CategoryQualify = new CatArraybool();
        /// <summary>
        /// CurrentQualifies counts qualifying rolls per category this game and is reset by
        /// InitializeCurrentQualifies. StoredAverageQualifies is its running average, kept by
        /// UpdateDatabase.
        /// </summary>
        private CatArray0To39 CurrentQualifies = new CatArray0To39();
        private CatArray0To39 StoredAverageQualifies = new CatArray0To39();
        /// <summary>
        /// The four learned weights, loaded from WeightingFactor rows by name. GetDecisionInfo
        /// multiplies each 0 to 100 rating by its weight and divides by 100. AfterGameUpDate nudges
        /// them one step at a time.
        /// </summary>
        private IntPercentile OddsWeighting = new IntPercentile();
        private IntPercentile PointsWeighting = new IntPercentile();
        private IntPercentile PositionWeighting = new IntPercentile();
        private IntPercentile CompatibleWeighting = new IntPercentile();
        /// <summary>
        /// Running average grand total. AfterGameUpDate moves it one fifth of the way toward each
        /// five-game average.
        /// </summary>
        public FinalScoreRange StoredAverageGrandTotal = new FinalScoreRange();
        /// <summary>
        /// Log builders. stringbuilderX gathers the turn and game report. stringbuilderY holds the
        /// category-fill report that FinalizeTurn appends to X. stringbuilderZ holds the random-die
        /// test text.
        /// </summary>
        public StringBuilder stringbuilderX = new StringBuilder();
        private StringBuilder stringbuilderY = new StringBuilder();
        private StringBuilder stringbuilderZ = new StringBuilder();
        public StringBuilder stringbuilderSummary = new StringBuilder();

        /// <summary>
        /// Games played overall and within the current block of a hundred. Both are reloaded from
        /// the Summary table at InitializeGame and incremented in AfterGameUpDate.
        /// GamesPlayedSubTotal drives the every-fifth, every-tenth and every-hundredth-game steps.
        /// </summary>
        public int GamesPlayedGrandTotal = 0;
        public int GamesPlayedSubTotal = 0;
        /// <summary>
        /// True when the last KeepOrRoll left no die to throw. This ends the turn early in
        /// AutomatedGame and makes GetFinalCategoryChoice favour BestCategoryChoice.
        /// </summary>
        public bool KeepRoll = false;
        /// <summary>
        /// Set by MakeDecision. True sends KeepOrRoll down the branch that marks all five dice for
        /// throwing.
        /// </summary>
        private bool RollAllDice = false;
        /// <summary>
        /// Latched when a good or bad counter is found already at 100. While it is true,
        /// StoredOddsUpdater stops counting.
        /// </summary>
        private bool AdjustmentTime = false;
        /// <summary>
        /// BestCategoryChoice and BestDiagnosisChoice are the target that MakeDecision and
        /// KeepOrRoll settle on each roll. The FirstRoll copies hold the roll 1 target, which
        /// StoredOddsUpdater grades at turn end. LeastHurtfulCategory and FinalCategoryChoice are
        /// the fallback and the category actually filled.
        /// </summary>
        private Diagnosis BestDiagnosisChoice = 0;
        private Diagnosis FirstRollBestDiag = 0;
        private Category BestCategoryChoice = 0;
        private Category LeastHurtfulCategory = 0;
        public Category FinalCategoryChoice = 0;
        private Category FirstRollBestCat = 0;
        /// <summary>
        /// PlusMinus is the points above or below three-of-each-face par over the filled top
        /// categories. OpenCategoryFactor is the sum of the open top faces. PlusMinusFactor sets
        /// both.
        /// </summary>
        private int PlusMinus = 0;
        private int OpenCategoryFactor = 0;
        internal bool AllCategoriesFilled = false;
        private bool AllTopCategoriesFilled = false;
        public Int32 BadLuckGames = 0;
        /// <summary>
        /// Counters bumped by FindGoodRolls once per machine roll and reported by
        /// TestLearningModeSummary.
        /// </summary>
        public Int16 RollCounter = 0;
        public Int16 YaktzeesFound = 0;
        public Int16 FourKsFound = 0;
        public Int16 ThreeKsFound = 0;
        public Int16 LargeStraightsFound = 0;
        public Int16 SmallStraightsFound = 0;
        /// <summary>
        /// Tallies of which side of each weight rule AfterGameUpDate took, reported by
        /// TestLearningModeSummary.
        /// </summary>
        public Int32 ExcessiveQualifies = 0;
        public Int32 NoExcessiveQualifies = 0;
        public Int32 ExcessiveBadCategories = 0;
        public Int32 NoExcessiveBadCategories = 0;
        public Int32 ExcessiveBelowAverageScores = 0;
        public Int32 NoExcessiveBelowAverageScores = 0;
        public Int32 ExcessiveEarlyPositioning = 0;
        public Int32 ExcessiveLatePositioning = 0;
        /// <summary>
        /// Five-game averages from the PreviousTotals window, set by AfterGameUpDate.
        /// UpdateDatabase also reads the grand total average.
        /// </summary>
        public Int32 FiveGameGrandTotalAvg = 0;
        public Int32 FiveGameBonusAvg = 0;
        public Int32 FiveGameOverQualifiesAvg = 0;
        public Int32 FiveGameBadCatAvg = 0;
        public Int32 FiveGamePositionDifferencesAvg = 0;
        public Int32 PositionDifferencesSum = 0;
        /// <summary>
        /// Makes InitializeGame run the random-die tests only once per engine in auto mode.
        /// </summary>
        public Boolean Done = false;

        /// <summary>
        /// Separate dice for TestRandomDie, so the distribution test never moves the game's dice or
        /// their stats.
        /// </summary>
        private DiceObject TempDice = new DiceObject();
        #endregion

        #region StringTools
        // Clean up that diagnostic printing
        private void WriteLongLine(StringBuilder stringbuilderX)
        {
            // Appends a separator: one space, 100 underscores and a line break. Most report
            // sections end with it.
            try
            {
                stringbuilderX.Append(" ");
                for (byte bI = 1; bI <= 100; bI++)
                {
                    stringbuilderX.Append("_");
                }
                stringbuilderX.AppendLine();
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Writes a leading space and the diagnosis name, then pads with spaces so the name spans
        /// 17 characters. Names of 17 or more characters get no padding. Example: OnePair, seven
        /// letters, gets 10 spaces.
        /// </summary>
        private void DiagStringRowFormatter(StringBuilder stringbuilderX, Diagnosis Diag)
        {
            try
            {
                stringbuilderX.Append(" " + Diag.ToString());
                for (int iX = 1; iX <= 17 - Diag.ToString().Length; iX++)
                {
                    stringbuilderX.Append(" ");
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Same as DiagStringRowFormatter, but with a 13-character field for a category name,
        /// followed by stringX as the row's first cell. Example: Ones gets 9 spaces before stringX.
        /// </summary>
        private void CatStringRowFormatter(StringBuilder stringbuilderX, Category Cat, string stringX)
        {
            try
            {
                stringbuilderX.Append(" " + Cat.ToString());
                for (int iX = 1; iX <= 13 - Cat.ToString().Length; iX++)
                {
                    stringbuilderX.Append(" ");
                }
                stringbuilderX.Append(stringX);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Header for the RollDecision and RollDiagnosis tables, one short label per diagnosis
        /// column, in the order the enum loops print them.
        /// </summary>
        private void DiagColumnString(StringBuilder stringbuilderX)
        {
            try
            {
                stringbuilderX.Append("5k  4k  3k  2p  1p  ");
                stringbuilderX.Append("5r  4ro 4rc 3ro 3rc ");
                stringbuilderX.Append("2ro 2rc 2r2 s1  s2  s3  s4  s5  none");
                stringbuilderX.AppendLine();
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Header for the category tables, one label per category in enum order.
        /// </summary>
        private void CatColumnString(StringBuilder stringbuilderX)
        {
            try
            {
                stringbuilderX.AppendLine("Ones  Twos Threes Fours Fives Sixes ThreeK FourK Full Small Large Yaht Chance");
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Right-aligns a value in a four-character cell. Lengths 0 to 3 get leading spaces;
        /// lengths 4 or more pass unchanged. Example: "7" becomes three spaces then 7, and "1234"
        /// stays as it is. A null input throws on Length, is reported, and null is returned.
        /// </summary>
        private String StringFormatter(String stringX)
        {
            try
            {
                switch (stringX.Length)
                {
                    case 0: { return "    " + stringX; }
                    case 1: { return "   " + stringX; }
                    case 2: { return "  " + stringX; }
                    case 3: { return " " + stringX; }
                    case 4: { return stringX; }
                    case 5: { return stringX; }
                    default: { return stringX; }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
                return stringX;
            }
        }
        #endregion

        // Utilities
        private double PercentDifference(double x, double y)
        {
            /* This function returns the percentage difference between the smaller and larger number
           * in double format. */
            try
            {
                // Computes 100 × (1 − |x − y| / y). For x > y, 1 − x/y is negative and adding 1
                // gives 2 − x/y. Otherwise x/y already equals 1 − (y − x)/y. Example: x 3.5 and y
                // 3.49 give 2 − 1.00287 = 0.99713, so 99.713; x 3.5 and y 3.51 give 99.715. So 100
                // means equal, and each percent of difference relative to y takes one point off.
                double dbDiff;
                if (x * 1000 > y * 1000)
                {
                    dbDiff = 1 - x / y;
                }
                else
                {
                    dbDiff = x / y;
                }
                if (dbDiff < 0) { dbDiff = dbDiff + 1; }
                return dbDiff * 100;
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
                return 0;
            }
        }
        /// <summary>
        /// Rolls the given dice RandomDiceIterations times with the chosen generator and counts
        /// each face over all five dice. It appends the counts, two means and three confidence
        /// figures, where 100 means a perfect match. A face outside 1 to 6 throws, and the catch
        /// ends the report at that point.
        /// </summary>
        public void TestRandomDie(StringBuilder stringbuilderX, DiceObject Dice, RandomType randomtypeX)
        {
            try
            {
                // Check the distribution between ones ... sixes.
                // Check the showstopper.
                /* Wanted to check if random dice equals repeat dice in terms of distribution, but this
               * influences history and discrediting the 2000 game section, with the bottom line being
               * that the near perfect diagnosis characteristics for random dice by this point show that
               * random dice play the same game as repeat dice.  */

                int iOne = 0, iTwo = 0, iThree = 0, iFour = 0, iFive = 0, iSix = 0, iSum = 0;
                int iSamples;
                double fAvg, fTestAvg;
                double PercentageTotal;

                // Iteration count from Settings. Each iteration contributes five samples, one per
                // die.
                int iIterations = Settings.Default.RandomDiceIterations;

                // Diagnostic 
                Dice.ResetDieStats();

                // Each pass resets the throw-away flags before rolling. A RandomType other than
                // the three listed, None included, throws.
                for (int iA = 1; iA <= iIterations; iA++)
                {
                    Dice.InitializeThrowAways();
                    switch (randomtypeX)
                    {
                        case RandomType.MSNetFramework: { Dice.RollDice(false, false, RandomType.MSNetFramework); break; }
                        case RandomType.R250_521: { Dice.RollDice(false, false, RandomType.R250_521); break; }
                        case RandomType.Mersenne_Twister: { Dice.RollDice(false, false, RandomType.Mersenne_Twister); break; }
                        default: { throw new Exception("Random type not found"); }
                    }
                    // Every die the DieNumber enum lists is tallied by face and added to the
                    // running sum.
                    foreach (DieNumber dieX in Enum.GetValues(typeof(DieNumber)))
                    {
                        switch (Dice.DieCollection[(int)dieX].Value)
                        {
                            case 1: { iOne++; break; }
                            case 2: { iTwo++; break; }
                            case 3: { iThree++; break; }
                            case 4: { iFour++; break; }
                            case 5: { iFive++; break; }
                            case 6: { iSix++; break; }
                            // A 0 face throws its own message, separate from other out-of-range
                            // values, so a die left unrolled is told apart from a bad value.
                            case 0: { throw new ApplicationException("Zero found"); }
                            default: { throw new ApplicationException("Die value out of bounds"); }
                        }
                        iSum += Dice.DieCollection[(int)dieX].Value;
                    }
                }
                // End for

                // Perform analysis
                iSamples = iIterations * 5;
                // fAvg comes from the running sum and fTestAvg from the face counts. They are the
                // same mean computed two ways, so they agree whenever the counts and the sum come
                // from the same dice.
                fAvg = (double)iSum / iSamples;
                fTestAvg = ((float)iOne + (float)(2 * iTwo) + 3 * iThree + 4 * iFour + 5 * iFive + 6 * iSix) / iSamples;
                // Distribution confidence is 100 × (1 − Σ|expected − count| / expected) over the
                // six faces, with expected = samples / 6. Example: 6000 samples give expected
                // 1000. Counts 990, 1010, 1000, 1005, 995 and 1000 give 0.01 + 0.01 + 0 + 0.005 +
                // 0.005 + 0 = 0.03, so 97.
                PercentageTotal = ((1 -
                    ((Math.Abs((iSamples / 6d) - iOne) / (iSamples / 6d)) +
                    (Math.Abs((iSamples / 6d) - iTwo) / (iSamples / 6d)) +
                    (Math.Abs((iSamples / 6d) - iThree) / (iSamples / 6d)) +
                    (Math.Abs((iSamples / 6d) - iFour) / (iSamples / 6d)) +
                    (Math.Abs((iSamples / 6d) - iFive) / (iSamples / 6d)) +
                    (Math.Abs((iSamples / 6d) - iSix) / (iSamples / 6d)))) * 100);
                stringbuilderX.AppendLine();
                stringbuilderX.Append(" Random Die Test");
                stringbuilderX.AppendLine("  Ones    Twos  Threes   Fours   Fives   Sixes    Total   Samples    Avg   TestAvg");
                stringbuilderX.AppendLine();
                // Generator label. The switch has no default case, because an unknown type has
                // already thrown in the rolling loop.
                switch (randomtypeX)
                {
                    case RandomType.MSNetFramework: { stringbuilderX.Append(" .Net         "); break; }
                    case RandomType.R250_521: { stringbuilderX.Append(" R250/521     "); break; }
                    case RandomType.Mersenne_Twister: { stringbuilderX.Append(" MersenneT    "); break; }
                    
                }
                    stringbuilderX.Append("    " + StringFormatter(iOne.ToString()));
                    stringbuilderX.Append("    " + StringFormatter(iTwo.ToString()));
                    stringbuilderX.Append("    " + StringFormatter(iThree.ToString()));
                    stringbuilderX.Append("    " + StringFormatter(iFour.ToString()));
                    stringbuilderX.Append("    " + StringFormatter(iFive.ToString()));
                    stringbuilderX.Append("    " + StringFormatter(iSix.ToString()));
                    stringbuilderX.Append("    " + StringFormatter(iSum.ToString()));
                    stringbuilderX.Append("    " + StringFormatter(iSamples.ToString()));
                    stringbuilderX.Append("    " + StringFormatter(fAvg.ToString("F3")));
                    stringbuilderX.AppendLine("    " + StringFormatter(fTestAvg.ToString("F3")));
                    stringbuilderX.AppendLine();
                    // Repeat figures come from the dice object's own stats, which ResetDieStats
                    // cleared at the start of this test.
                    stringbuilderX.AppendLine(" Repeats : " + Dice.RepeatDie.ToString() + "   NonRepeats : " + Dice.NonRepeatDie.ToString() +
                        "   Iterations = " + (Dice.RepeatDie + Dice.NonRepeatDie).ToString() +
                    "   Ratio = " + string.Format("{0:0.00000}", Dice.RepeatRatio) +
                    "  Good Ratio =  " + Dice.GoodRatio.ToString());

                stringbuilderX.AppendLine();

                // Average confidence compares the ideal mean 3.5 with fAvg. Repeat confidence
                // compares 1/6 with the dice's RepeatRatio. Both go through PercentDifference, so
                // 100 means a perfect match.
                stringbuilderX.Append(" Average Value Confidence : " + String.Format("{0:0.000}", PercentDifference(3.5, fAvg)));
                stringbuilderX.Append("   ");
                stringbuilderX.Append(" Distribution Confidence : " + String.Format("{0:0.000}", PercentageTotal));
                stringbuilderX.Append("   ");
                stringbuilderX.AppendLine(" Repeat Confidence : " + String.Format("{0:0.000}",
                    PercentDifference(1d / 6, Dice.RepeatRatio)));

                WriteLongLine(stringbuilderX);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Resets the given dice's throw-away flags and lists each die's flag, for checking the
        /// reset state.
        /// </summary>
        private void TestInitializeThrowAways(StringBuilder stringbuilderX, DiceObject Dice)
        {
            try
            {
                stringbuilderX.AppendLine();
                stringbuilderX.AppendLine(" Initialize Throw Aways");
                stringbuilderX.AppendLine();

                Dice.InitializeThrowAways();
                for (DieNumber dieX = DieNumber.One; dieX <= DieNumber.Five; dieX++)
                {
                    stringbuilderX.AppendLine(" ThrowAways[" + dieX.ToString() + "] = " + Dice.ThrowAways[(int)dieX].ToString());
                }

                WriteLongLine(stringbuilderX);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Prints the five current face values in four-character cells under a die-number header.
        /// </summary>
        private void TestDice(StringBuilder stringbuilderX, DiceObject Dice)
        {
            try
            {
                stringbuilderX.AppendLine(" Roll Dice Test");
                stringbuilderX.AppendLine();

                stringbuilderX.AppendLine(" Die  1     2     3     4     5 ");
                stringbuilderX.AppendLine(" _______________________________");

                foreach (DieNumber dieX in Enum.GetValues(typeof(DieNumber)))
                {
                    stringbuilderX.Append(StringFormatter(Dice.DieCollection[(int)dieX].Value.ToString()));
                }
                stringbuilderX.AppendLine();

                WriteLongLine(stringbuilderX);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Prints the count of each face from Dice.Account, followed by the turn and roll numbers.
        /// TakeTurn calls it at the start of each machine roll's log.
        /// </summary>
        private void TestDiceAccount(StringBuilder stringbuilderX, DiceObject Dice, int RollTurnX, int RollNumberX)
        {
            try
            {
                stringbuilderX.AppendLine();
                stringbuilderX.AppendLine(" Dice Account    Ones Twos Threes Fours Fives Sixes       RollTurn(1-13)      RollNumber(1-3)");
                stringbuilderX.AppendLine();
                stringbuilderX.Append("             ");
                foreach (DieValue dieValueX in Enum.GetValues(typeof(DieValue)))
                {
                    stringbuilderX.Append("  " + StringFormatter(Dice.Account.Value[(int)dieValueX].Value.ToString()));
                }
                stringbuilderX.AppendLine("                " + RollTurnX.ToString() + "                    " + RollNumberX.ToString());

                WriteLongLine(stringbuilderX);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Dumps learned memory: the four weights, then per diagnosis row the stored odds and the
        /// good and bad counters for each category. Next come the per-category stored points,
        /// bad-roll percentile, average score, positions and qualifies, then the stored compatible
        /// matrix, then the scoreboard if all categories are filled, then the summary numbers.
        /// </summary>
        private void TestGameStats(StringBuilder stringbuilderX, IntPercentile OddsWeighting, IntPercentile PointsWeighting,
            IntPercentile PositionWeighting, IntPercentile CompatibleWeighting, CatDiagArray0To100 StoredOddsRanking, CatArray0To50 StoredOptimalPoints,
            CatArray0To100 StoredBadRollPercentile, CatArray0To50 StoredAverageScoreBoard, BonusRange StoredAverageBonus,
            FinalScoreRange StoredAverageGrandTotal, CatArray0To13 StoredOptimalPosition, CatArray0To13 AveragePositionRange,
            CatArray0To39 StoredAverageQualifies, CatCatArraybool StoredCompatibleRanking, CatCatArraybool CurrentCompatibleRanking,
            ScoreBoardObject ScoreBoard, int GamesPlayedGrandTotal, int GamesPlayedSubTotal)
        {
            try
            {
                stringbuilderX.AppendLine();
                stringbuilderX.AppendLine(" OddsWeighting = " + OddsWeighting.Value + "  PointsWeighting = " + PointsWeighting.Value + "  PositionWeighting = "
                    + PositionWeighting.Value + "  CompatibleWeighting = " + CompatibleWeighting.Value);
                WriteLongLine(stringbuilderX);

                stringbuilderX.AppendLine();
                stringbuilderX.Append(" First Roll Odds  ");

                CatColumnString(stringbuilderX);
                stringbuilderX.AppendLine();

                // Rows follow the diagnosis enum from FiveAlike to SingleDie5. Each cell is padded
                // to four characters plus two spaces, so the rows line up under CatColumnString.
                for (Diagnosis diagX = Diagnosis.FiveAlike; diagX <= Diagnosis.SingleDie5; diagX++)
                {
                    DiagStringRowFormatter(stringbuilderX, diagX);
                    foreach (Category catX in Enum.GetValues(typeof(Category)))
                    {
                        stringbuilderX.Append(StringFormatter(StoredOddsRanking.Value[(int)catX, (int)diagX].Value.ToString()) + "  ");
                    }
                    stringbuilderX.AppendLine();
                }
                WriteLongLine(stringbuilderX);
                stringbuilderX.AppendLine();

                // The good and bad tables are read from the engine fields StoredGoodRolls and
                // StoredBadRolls, not from parameters.
                stringbuilderX.Append(" Good Roll Numbers ");

                CatColumnString(stringbuilderX);
                stringbuilderX.AppendLine();

                for (Diagnosis diagX = Diagnosis.FiveAlike; diagX <= Diagnosis.SingleDie5; diagX++)
                {
                    DiagStringRowFormatter(stringbuilderX, diagX);
                    foreach (Category catX in Enum.GetValues(typeof(Category)))
                    {
                        stringbuilderX.Append(StringFormatter(StoredGoodRolls.Value[(int)catX, (int)diagX].Value.ToString()) + "  ");
                    }
                    stringbuilderX.AppendLine();
                }
                WriteLongLine(stringbuilderX);
                stringbuilderX.AppendLine();

                stringbuilderX.Append(" Bad Roll Numbers ");
                CatColumnString(stringbuilderX);
                stringbuilderX.AppendLine();

                for (Diagnosis diagX = Diagnosis.FiveAlike; diagX <= Diagnosis.SingleDie5; diagX++)
                {
                    DiagStringRowFormatter(stringbuilderX, diagX);
                    foreach (Category catX in Enum.GetValues(typeof(Category)))
                    {
                        stringbuilderX.Append(StringFormatter(StoredBadRolls.Value[(int)catX, (int)diagX].Value.ToString()) + "  ");
                    }
                    stringbuilderX.AppendLine();
                }
                WriteLongLine(stringbuilderX);
                stringbuilderX.AppendLine();

                stringbuilderX.AppendLine(" Stored : (Optimal Average Points)     (BadRoll Percentile)  (Average ScoreBoard)");
                stringbuilderX.AppendLine();

                // One row per category: stored optimal points, bad-roll percentile and stored
                // average score.
                foreach (Category catX in Enum.GetValues(typeof(Category)))
                {

                    CatStringRowFormatter(stringbuilderX, catX, StringFormatter(StoredOptimalPoints.Value[(int)catX].Value.ToString()));
                    stringbuilderX.Append("                            " + StringFormatter(StoredBadRollPercentile.Value[(int)catX].Value.ToString()));
                    stringbuilderX.Append("                   " + StringFormatter(StoredAverageScoreBoard.Value[(int)catX].Value.ToString()));
                    stringbuilderX.AppendLine();
                }
                WriteLongLine(stringbuilderX);
                stringbuilderX.AppendLine();

                stringbuilderX.AppendLine("    (Optimal Stored Position)  (Average Position)   (Average Qualifies)");
                stringbuilderX.AppendLine();

                // One row per category: optimal position, average position and average qualifies.
                foreach (Category catX in Enum.GetValues(typeof(Category)))
                {
                    CatStringRowFormatter(stringbuilderX, catX, StringFormatter(StoredOptimalPosition.Value[(int)catX].Value.ToString()));
                    stringbuilderX.Append("                     " + StringFormatter(AveragePositionRange.Value[(int)catX].Value.ToString()));
                    stringbuilderX.Append("                " + StringFormatter(StoredAverageQualifies.Value[(int)catX].Value.ToString()));
                    stringbuilderX.AppendLine();
                }
                WriteLongLine(stringbuilderX);
                stringbuilderX.AppendLine();

                stringbuilderX.Append(" Stored Compatibles : ");
                CatColumnString(stringbuilderX);
                stringbuilderX.AppendLine();

                foreach (Category catX in Enum.GetValues(typeof(Category)))
                {
                    CatStringRowFormatter(stringbuilderX, catX, "      ");
                    foreach (Category catY in Enum.GetValues(typeof(Category)))
                    {
                        // A set flag prints as 1 and a clear one as -.
                        if (StoredCompatibleRanking.Value[(int)catX, (int)catY])
                        {
                            stringbuilderX.Append(StringFormatter("1") + "  ");
                        }
                        else
                        {
                            stringbuilderX.Append(StringFormatter("-") + "  ");
                        }
                    }
                    stringbuilderX.AppendLine();
                }

                // The scoreboard block appears only while AllCategoriesFilled is set.
                // AutomatedGame sets it after turn 13, and InitializeGame clears it.
                if (AllCategoriesFilled)
                {
                    WriteLongLine(stringbuilderX);
                    stringbuilderX.AppendLine();
                    
                    stringbuilderX.AppendLine("Current Scoreboard");
                    foreach (Category catX in Enum.GetValues(typeof(Category)))
                    {
                        CatStringRowFormatter(stringbuilderX, catX, StringFormatter(ScoreBoard.CategoryScore.Value[(int)catX].Value.ToString()));
                        stringbuilderX.AppendLine();
                    }
                }

                WriteLongLine(stringbuilderX);
                stringbuilderX.AppendLine();
                // Closing line of the summary: stored average bonus and grand total, plus the
                // block and overall game counts.
                stringbuilderX.AppendLine(" StoredAvgBonus = " + StoredAverageBonus.Value + "   StoredAvgGrandTotal = " + StoredAverageGrandTotal.Value +
                    "   GamesPlayedSub = " + GamesPlayedSubTotal + "  GamesPlayedGrandTotal = " + GamesPlayedGrandTotal);
                WriteLongLine(stringbuilderX);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }    // Test                

        #region Decision Methodology
        // Decision Methodology
        private Category GetTopCategory(int DieValueX)
        {
            // Maps a face value of 1 to 6 to its top category. Any other value, including the 0
            // that marks an absent grouping, throws; the catch reports it and returns Ones, so a
            // caller that passes an absent face gets Ones.
            try
            {
                Category CatX = Category.Ones;
                switch (DieValueX)
                {
                    case 1: { CatX = Category.Ones; break; }
                    case 2: { CatX = Category.Twos; break; }
                    case 3: { CatX = Category.Threes; break; }
                    case 4: { CatX = Category.Fours; break; }
                    case 5: { CatX = Category.Fives; break; }
                    case 6: { CatX = Category.Sixes; break; }
                    default: { throw new ApplicationException("GetCategory Category not found asscoiated with die value  " + DieValueX.ToString() + " ."); }
                }
                return CatX;
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
                return Category.Ones;
            }
        }
        /// <summary>
        /// Halves odds with RoundX and clamps the result to 0 to 100. Because RoundX adds 0.4
        /// before rounding, odd values round up. Example: 45 becomes 22.5 + 0.4 = 22.9, so 23; 60
        /// becomes 30.4, so 30; 1 becomes 0.9, so 1.
        /// </summary>
        private int ReduceOdds(int CurrentOdds)
        {
            try
            {
                int iX = RoundX(CurrentOdds * 0.5);
                if (iX < 0) { return 0; }
                if (iX > 100) { return 100; }
                return iX;
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
                return 0;
            }
        }
        private Boolean GetBestSingletonTopCategoryAndDiagnosis(ref Category BestCategoryChoice, ref Diagnosis BestDiagnosisChoice, DiagArray0To6 RollDiagnosis)
        {
            /* This method takes a topcategory, which is also a large number if it's open, and it gets a singleton which
             * would match it.  For example :  carryovers.     Also in a situation of a 3 alike and large number 
             * open only conventional choice shows two pair in first try but this may be simpler solution. 
             * This method should be generating a lot less yahtzees in number 3.
             * */
            try
            {
                // Walks SingleDie1 to SingleDie5, which hold the distinct faces present in
                // ascending order, and stops at the first face whose top category is open. The
                // refs change only then. Example: dice 2,2,4,5,6 with Twos closed and Fours open
                // skip 2 and return Fours with SingleDie2 and true. With no open match, both refs
                // stay as passed and false is returned.
                Category CatX = BestCategoryChoice;
                bool FoundOne = false;
                for (Diagnosis diag = Diagnosis.SingleDie1; diag <= Diagnosis.SingleDie5; diag++)
                {
                    if (RollDiagnosis.Value[(int)diag].Value != 0)
                    {
                        switch (RollDiagnosis.Value[(int)diag].Value)
                        {
                            case 1: { if (ScoreBoard.CategoryOpen.Value[(int)Category.Ones] == true) { CatX = Category.Ones; FoundOne = true; } break; }
                            case 2: { if (ScoreBoard.CategoryOpen.Value[(int)Category.Twos] == true) { CatX = Category.Twos; FoundOne = true; } break; }
                            case 3: { if (ScoreBoard.CategoryOpen.Value[(int)Category.Threes] == true) { CatX = Category.Threes; FoundOne = true; } break; }
                            case 4: { if (ScoreBoard.CategoryOpen.Value[(int)Category.Fours] == true) { CatX = Category.Fours; FoundOne = true; } break; }
                            case 5: { if (ScoreBoard.CategoryOpen.Value[(int)Category.Fives] == true) { CatX = Category.Fives; FoundOne = true; } break; }
                            case 6: { if (ScoreBoard.CategoryOpen.Value[(int)Category.Sixes] == true) { CatX = Category.Sixes; FoundOne = true; } break; }
                        }
                    }
                    if (FoundOne == true)
                    {
                        BestCategoryChoice = CatX;
                        BestDiagnosisChoice = diag;
                        break;
                    }
                }
                return FoundOne;
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
                return false;
            }
        }
        /// <summary>
        /// Rounds after adding 0.4, with midpoints away from zero, so any positive fraction of 0.1
        /// or more rounds up. Examples: 2.1 → 2.5 → 3, 2.09 → 2.49 → 2, 2.0 → 2.4 → 2. For negative
        /// values the shift pulls toward zero: −2.5 → −2.1 → −2. The result is returned as a short.
        /// </summary>
        private short RoundX(double valueX)
        {
            try
            {
                return (short)Math.Round(valueX + 0.4, 0, MidpointRounding.AwayFromZero);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
                return 0;
            }
        }
        /// <summary>
        /// Builds the roll's odds table in three passes. First every cell is zeroed. Then, for each
        /// diagnosis present in this roll, the stored odds are copied for every category, with
        /// Chance halved. Finally every cell is scaled by roll: roll 2 halves any value other than
        /// 100 and roll 3 zeroes it, so only certain outcomes keep weight late. Example: stored
        /// Chance odds of 60 on roll 2 go 60 → 30 → 15.
        /// </summary>
        private void GetBestOddsRating(CatDiagArray0To100 BestOddsRanking, CatDiagArray0To100 StoredOddsRanking, DiagArray0To6 RollDiagnosis)
        {
            try
            {

                foreach (Category catX in Enum.GetValues(typeof(Category)))
                {
                    foreach (Diagnosis diagX in Enum.GetValues(typeof(Diagnosis)))
                    {
                        // The only place where BestOddsRanking cells are created.
                        // VariableOddsRating and GetDecisionInfo write and read them without null
                        // checks, so this must run first on the first roll.
                        if (BestOddsRanking.Value[(int)catX, (int)diagX] == null)
                        {
                            BestOddsRanking.Value[(int)catX, (int)diagX] = new IntPercentile();
                        }
                        BestOddsRanking.Value[(int)catX, (int)diagX].Value = 0;
                    }
                }

                foreach (Category catX in Enum.GetValues(typeof(Category)))
                {
                    foreach (Diagnosis diagX in Enum.GetValues(typeof(Diagnosis)))
                    {
                        if (RollDiagnosis.Value[(int)diagX].Value != 0)
                        {
                            BestOddsRanking.Value[(int)catX, (int)diagX].Value = StoredOddsRanking.Value[(int)catX, (int)diagX].Value;

                            /* Chance is traditionally performed when there is little alternative in roll 3, decreasing
                             * odds in roll 1 and 2 to nominal odds sets the good odds only for roll 3, which has the 
                             * added plus of chance being able to get a yaht in roll 3 as well and earn it back */
                            if (catX == Category.Chance) { BestOddsRanking.Value[(int)catX, (int)diagX].Value = ReduceOdds(BestOddsRanking.Value[(int)catX, (int)diagX].Value); }
                        }
                        // Reads the RollNumberX property, not a parameter. On roll 1 values pass
                        // through unchanged.
                        switch (RollNumberX)
                        {
                            case 2: { if (BestOddsRanking.Value[(int)catX, (int)diagX].Value != 100) { BestOddsRanking.Value[(int)catX, (int)diagX].Value = ReduceOdds(BestOddsRanking.Value[(int)catX, (int)diagX].Value); } break; }
                            case 3: { if (BestOddsRanking.Value[(int)catX, (int)diagX].Value != 100) { BestOddsRanking.Value[(int)catX, (int)diagX].Value = 0; } break; }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }    // Returns a table that contains the odds score for each category/combination a given roll
        /// <summary>
        /// Overwrites the Ones to Sixes rows. A cell gets a fixed odds value only when the
        /// diagnosis's face equals the category's face, otherwise 0; then the same roll scaling as
        /// in GetBestOddsRating applies. Example: dice 4,4,1,2,6 on roll 2 give Fours/OnePair 90,
        /// halved to 45.4, so 45. On roll 3 that cell becomes 0, while a ThreeAlike 100 survives.
        /// </summary>
        private void VariableOddsRating(CatDiagArray0To100 BestOddsRanking, DiagArray0To6 RollDiagnosis, int RollNumberX)
        {
            try
            {
                for (Diagnosis diag = Diagnosis.FiveAlike; diag <= Diagnosis.SingleDie5; diag++)
                {
                    for (Category catX = Category.Ones; catX <= Category.Sixes; catX++)
                    {
                        // Run diagnoses hold their lowest face, so a run matches only the category
                        // of that face. Singles match their own face.
                        if (RollDiagnosis.Value[(int)diag].Value == (int)catX + 1)
                        {
                            switch (diag)
                            {
                                case Diagnosis.FiveAlike: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 100; break; }
                                case Diagnosis.FourAlike: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 100; break; }
                                case Diagnosis.ThreeAlike: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 100; break; }
                                case Diagnosis.TwoPair: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 90; break; }
                                case Diagnosis.OnePair: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 90; break; }
                                case Diagnosis.FiveInARow: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 0; break; }
                                case Diagnosis.FourInARowOpen: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 0; break; }
                                case Diagnosis.FourInARowClosed: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 0; break; }
                                case Diagnosis.ThreeInARowOpen: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 5; break; }
                                case Diagnosis.ThreeInARowClosed: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 5; break; }
                                case Diagnosis.TwoInARowOpen: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 10; break; }
                                case Diagnosis.TwoInARowClosed: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 10; break; }
                                case Diagnosis.SingleDie1: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 25; break; }
                                case Diagnosis.SingleDie2: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 25; break; }
                                case Diagnosis.SingleDie3: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 25; break; }
                                case Diagnosis.SingleDie4: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 25; break; }
                                case Diagnosis.SingleDie5: { BestOddsRanking.Value[(int)catX, (int)diag].Value = 25; break; }
                            }

                        }
                        else
                        {
                            BestOddsRanking.Value[(int)catX, (int)diag].Value = 0;
                        }
                        switch (RollNumberX)
                        {
                            case 2: { if (BestOddsRanking.Value[(int)catX, (int)diag].Value != 100) { BestOddsRanking.Value[(int)catX, (int)diag].Value = ReduceOdds(BestOddsRanking.Value[(int)catX, (int)diag].Value); } break; }
                            case 3: { if (BestOddsRanking.Value[(int)catX, (int)diag].Value != 100) { BestOddsRanking.Value[(int)catX, (int)diag].Value = 0; } break; }
                        }
                    }
                }
                /* This handles the potential full house only scenario */
                if (((RollDiagnosis.Value[(int)Diagnosis.OnePair].Value != 0) && (RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value != 0)))
                {
                    // Applied after the roll scaling, so a made full house keeps 100 even on roll
                    // 3.
                    BestOddsRanking.Value[(int)Category.FullHouse, (int)Diagnosis.OnePair].Value = 100;
                    BestOddsRanking.Value[(int)Category.FullHouse, (int)Diagnosis.ThreeAlike].Value = 100;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }     // Loads 0 to 100 odds rating for the top Category - Diagnosis combinations     
        /// <summary>
        /// Example: stored points summing to 215 plus the 35 that TakeTurn passes give AllPoints
        /// 250. Every later points rating divides by this total.
        /// </summary>
        private void GetAllStoredPoints(FinalScoreRange AllPoints, CatArray0To50 StoredOptimalPoints, int Bonus)
        {
            try
            {
                AllPoints.Value = 0;
                foreach (Category cat in Enum.GetValues(typeof(Category)))
                {
                    AllPoints.Value = AllPoints.Value + StoredOptimalPoints.Value[(int)cat].Value;
                }
                AllPoints.Value = AllPoints.Value + Bonus;
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }    // Sums up all our stored points, computes average final point total mode to get a turning value
        /// <summary>
        /// Rates each category by its share of AllPoints, in percent, rounded with RoundX. It reads
        /// the engine's AllPoints, so GetAllStoredPoints must run first. Example: 25 of 250 gives
        /// 10.0 → 10.4 → 10, and 22 of 250 gives 8.8 → 9.2 → 9. VariablePointsRating later replaces
        /// some of these values.
        /// </summary>
        private void GetPointsRating(CatArray0To100 BestPointsRanking, CatArray0To50 StoredOptimalPoints)
        {
            try
            {
                double SRDblX;
                foreach (Category catX in Enum.GetValues(typeof(Category)))
                {
                    SRDblX = (double)(StoredOptimalPoints.Value[(int)catX].Value * 100) / AllPoints.Value;
                    // Cells created here are written by VariablePointsRating without null checks.
                    if (BestPointsRanking.Value[(int)catX] == null)
                    {
                        BestPointsRanking.Value[(int)catX] = new IntPercentile();
                    }
                    BestPointsRanking.Value[(int)catX].Value = RoundX(SRDblX);
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Par for a top category is three of its face. Example: Fours filled with 16 adds +4 and
        /// Twos filled with 4 adds −2, so PlusMinus is 2. With Ones and Sixes still open,
        /// OpenCategoryFactor is 1 + 6 = 7 and OpenTopCategories is 2.
        /// </summary>
        private void PlusMinusFactor(ref int PlusMinus, ref int OpenCategoryFactor, ref DieValues OpenTopCategories, ScoreBoardObject ScoreBoard)
        {
            try
            {
                PlusMinus = 0;
                OpenCategoryFactor = 0;
                OpenTopCategories.Value = 0;
                for (Category cat = Category.Ones; cat <= Category.Sixes; cat++)
                {
                    if (ScoreBoard.CategoryOpen.Value[(int)cat] == false)
                    {
                        PlusMinus = PlusMinus + (ScoreBoard.CategoryScore.Value[(int)cat].Value - (3 * ((int)cat + 1)));
                    }
                    else
                    {
                        OpenCategoryFactor = OpenCategoryFactor + ((int)cat + 1);
                        OpenTopCategories.Value = OpenTopCategories.Value + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }    // This method CALCULATES TWO VALUES USED LATER IN ROUTINE
        /// <summary>
        /// For each top category whose face appears in the roll, replaces the points rating with a
        /// projection. On roll 1 one more matching die is assumed than is held; on later rolls only
        /// the held dice count. The projection's effect on par decides whether the category's share
        /// of the 35 bonus is added, or the share is removed from the denominator instead.
        /// ThreeOfAKind, FourOfAKind and Chance are all set from the current dice sum. It needs
        /// AllPoints, PlusMinus and OpenTopCategories from the steps before it.
        /// </summary>
        private void VariablePointsRating(CatArray0To100 BestPointsRanking, DiagArray0To6 RollDiagnosis, FinalScoreRange AllPoints, DiceObject Dice, int RollNumberX, int PlusMinus, DieValues OpenTopCategories)
        {
            try
            {
                DieValues DieValueX = new DieValues();
                bool FoundDie;
                int ipoints = 0, ipoints2 = 0, iplusminus2 = 0;
                int iSum;
                double SRDblX;
                if (OpenTopCategories.Value != 0)
                {
                    // Each open top category's share of the bonus. Example: 3 open gives 11.67 →
                    // 12.07 → 12. With none open the share stays 0.
                    SRDblX = 35d / OpenTopCategories.Value;
                    ipoints = RoundX(SRDblX);
                }
                double upper35;
                for (Category cat = Category.Ones; cat <= Category.Sixes; cat++)
                {
                    FoundDie = false;
                    DieValueX.Value = (int)cat + 1;
                    // Diagnoses are scanned in enum order and only the first match sets the
                    // rating. The x-alike entries come first, so the largest grouping of that face
                    // wins.
                    foreach (Diagnosis diag in Enum.GetValues(typeof(Diagnosis)))
                    {

                        if (RollDiagnosis.Value[(int)diag].Value == DieValueX.Value)
                        {
                            if (FoundDie == false)
                            {
                                FoundDie = true;
                                // Example on roll 1 with three 5s, PlusMinus 0, a bonus share of
                                // 12, AllPoints 250 and the bonus not yet 35: ipoints2 = 20 and
                                // iplusminus2 = 5, so the rating is (20 + 12) × 100 / 250 = 12.8 →
                                // 13.2 → 13.
                                switch (diag)
                                {
                                    case Diagnosis.FiveAlike: { ipoints2 = DieValueX.Value * 5; iplusminus2 = PlusMinus + (DieValueX.Value * 2); break; }
                                    case Diagnosis.FourAlike:
                                        {
                                            if (RollNumberX == 1)
                                            {
                                                ipoints2 = DieValueX.Value * 5;
                                                iplusminus2 = PlusMinus + (DieValueX.Value * 2);
                                            }
                                            else
                                            {
                                                ipoints2 = DieValueX.Value * 4;
                                                iplusminus2 = PlusMinus + DieValueX.Value;
                                            }
                                            break;
                                        }
                                    case Diagnosis.ThreeAlike:
                                        {
                                            if (RollNumberX == 1)
                                            {
                                                ipoints2 = DieValueX.Value * 4;
                                                iplusminus2 = PlusMinus + DieValueX.Value;
                                            }
                                            else
                                            {
                                                ipoints2 = DieValueX.Value * 3;
                                                iplusminus2 = PlusMinus;
                                            }
                                            break;
                                        }
                                    case Diagnosis.TwoPair:
                                    case Diagnosis.OnePair:
                                        {
                                            if (RollNumberX == 1)
                                            {
                                                ipoints2 = DieValueX.Value * 3;
                                                iplusminus2 = PlusMinus;
                                            }
                                            else
                                            {
                                                ipoints2 = DieValueX.Value * 2;
                                                iplusminus2 = PlusMinus - DieValueX.Value;
                                            }
                                            break;
                                        }
                                    case Diagnosis.FiveInARow:
                                    case Diagnosis.FourInARowOpen:
                                    case Diagnosis.FourInARowClosed:
                                    case Diagnosis.ThreeInARowOpen:
                                    case Diagnosis.ThreeInARowClosed:
                                    case Diagnosis.TwoInARowOpen:
                                    case Diagnosis.TwoInARowClosed:
                                    case Diagnosis.SingleDie1:
                                    case Diagnosis.SingleDie2:
                                    case Diagnosis.SingleDie3:
                                    case Diagnosis.SingleDie4:
                                    case Diagnosis.SingleDie5:
                                        {
                                            if (RollNumberX == 1)
                                            {
                                                ipoints2 = DieValueX.Value * 2;
                                                iplusminus2 = PlusMinus - DieValueX.Value;
                                            }
                                            else
                                            {
                                                ipoints2 = DieValueX.Value * 1;
                                                iplusminus2 = PlusMinus - (2 * DieValueX.Value);
                                            }
                                            break;
                                        }
                                }
                                // On track: add the bonus share unless the bonus is already 35.
                                // Behind par: no share, and the share is dropped from the
                                // denominator. Example behind par: ipoints2 10, AllPoints 250 and
                                // share 12 give 1000 / 238 = 4.2 → 4.6 → 5.
                                if (iplusminus2 >= 0)
                                {
                                    if (ScoreBoard.CurrentBonus == 35)
                                    {
                                        upper35 = ipoints2 * 100;
                                        upper35 = upper35 / AllPoints.Value;
                                    }
                                    else
                                    {
                                        upper35 = ((ipoints2 + ipoints) * 100);
                                        upper35 = upper35 / AllPoints.Value;
                                    }
                                }
                                else
                                {
                                    upper35 = ipoints2 * 100;
                                    upper35 = upper35 / (AllPoints.Value - ipoints);
                                }
                                BestPointsRanking.Value[(int)cat].Value = RoundX(upper35);
                            }
                        }
                    }   // ForEach              
                }   // For i = 1 ...6
                // The three sum-scored categories get the same rating from the current five dice.
                // Example: a sum of 24 over 250 gives 9.6 → 10.0 → 10.
                iSum = 0;
                foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                {
                    iSum = iSum + Dice.DieCollection[(int)die].Value;
                }
                upper35 = (iSum * 100);
                upper35 = upper35 / AllPoints.Value;
                BestPointsRanking.Value[(int)Category.ThreeOfAKind].Value = RoundX(upper35);
                BestPointsRanking.Value[(int)Category.FourOfAKind].Value = RoundX(upper35);
                BestPointsRanking.Value[(int)Category.Chance].Value = RoundX(upper35);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Maps how far the turn is past the category's stored optimal position to a rating of 52 +
        /// 4 × difference, so filling late rates high and filling early rates low. Example: turn 5
        /// with optimal 9 gives −4, so 36; turn 13 with optimal 1 gives 12, so 100. Differences
        /// outside −12 to 12 match no case, and the entry keeps its previous value.
        /// </summary>
        private void GetPositionRating(CatArray0To100 BestPositionRanking, CatArray0To13 StoredOptimalPosition, int RollTurnX)
        {
            try
            {
                foreach (Category catX in Enum.GetValues(typeof(Category)))
                {
                    if (BestPositionRanking.Value[(int)catX] == null)
                    {
                        BestPositionRanking.Value[(int)catX] = new IntPercentile();
                    }
                    switch (RollTurnX - StoredOptimalPosition.Value[(int)catX].Value)
                    {
                        case -12: { BestPositionRanking.Value[(int)catX].Value = 04; break; }
                        case -11: { BestPositionRanking.Value[(int)catX].Value = 08; break; }
                        case -10: { BestPositionRanking.Value[(int)catX].Value = 12; break; }
                        case -9: { BestPositionRanking.Value[(int)catX].Value = 16; break; }
                        case -8: { BestPositionRanking.Value[(int)catX].Value = 20; break; }
                        case -7: { BestPositionRanking.Value[(int)catX].Value = 24; break; }
                        case -6: { BestPositionRanking.Value[(int)catX].Value = 28; break; }
                        case -5: { BestPositionRanking.Value[(int)catX].Value = 32; break; }
                        case -4: { BestPositionRanking.Value[(int)catX].Value = 36; break; }
                        case -3: { BestPositionRanking.Value[(int)catX].Value = 40; break; }
                        case -2: { BestPositionRanking.Value[(int)catX].Value = 44; break; }
                        case -1: { BestPositionRanking.Value[(int)catX].Value = 48; break; }
                        case 00: { BestPositionRanking.Value[(int)catX].Value = 52; break; }
                        case 01: { BestPositionRanking.Value[(int)catX].Value = 56; break; }
                        case 02: { BestPositionRanking.Value[(int)catX].Value = 60; break; }
                        case 03: { BestPositionRanking.Value[(int)catX].Value = 64; break; }
                        case 04: { BestPositionRanking.Value[(int)catX].Value = 68; break; }
                        case 05: { BestPositionRanking.Value[(int)catX].Value = 72; break; }
                        case 06: { BestPositionRanking.Value[(int)catX].Value = 76; break; }
                        case 07: { BestPositionRanking.Value[(int)catX].Value = 80; break; }
                        case 08: { BestPositionRanking.Value[(int)catX].Value = 84; break; }
                        case 09: { BestPositionRanking.Value[(int)catX].Value = 88; break; }
                        case 10: { BestPositionRanking.Value[(int)catX].Value = 92; break; }
                        case 11: { BestPositionRanking.Value[(int)catX].Value = 96; break; }
                        case 12: { BestPositionRanking.Value[(int)catX].Value = 100; break; }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }   // Creates best fit position using BestPosition - (RollTurnX - StoredBestPositionX) = BestFitPositionX
        /// <summary>
        /// For each open category, counts the open categories it is still marked compatible with,
        /// itself included when its diagonal is set, as a percent of 13. Example: 4 gives 30.77 →
        /// 31.17 → 31. Closed categories rate 0. GetDecisionInfo subtracts this rating, so a
        /// category with many open partners is pushed back.
        /// </summary>
        private void GetCompatibleRating(CatArray0To100 BestCompatibleRanking, CatCatArraybool CurrentCompatibleRanking, CatArraybool CategoryOpen)
        {
            try
            {
                int iA;
                double SRDblX;
                foreach (Category cat in Enum.GetValues(typeof(Category)))
                {
                    iA = 0;
                    foreach (Category catX in Enum.GetValues(typeof(Category)))
                    {
                        // A pair counts only while both categories are open, so the rating falls
                        // as compatible partners get filled.
                        if (CurrentCompatibleRanking.Value[(int)cat, (int)catX] == true && CategoryOpen.Value[(int)catX] == true && CategoryOpen.Value[(int)cat] == true)
                        {
                            iA++;
                        }
                    }
                    SRDblX = (iA * 100) / (double)13;
                    if (BestCompatibleRanking.Value[(int)cat] == null) { BestCompatibleRanking.Value[(int)cat] = new IntPercentile(); }
                    BestCompatibleRanking.Value[(int)cat].Value = RoundX(SRDblX);
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }   // Creates compatibility ratings based on other categories that are also open.

        // Action/Reaction
        private void AudioFeedback(CatArraybool CategoryQualify, Category FinalCategoryChoice)
        {
            // Grades the category just filled. Top categories are good at four of their face or
            // more; ThreeOfAKind, FourOfAKind and Chance above 25; LargeStraight and Yaktzee when
            // qualified. FullHouse and SmallStraight never raise the good event. The bad check is
            // separate, so a fill can raise both events, one, or neither.
            try
            {
                switch (FinalCategoryChoice)
                {
                    case Category.Ones:
                    case Category.Twos:
                    case Category.Threes:
                    case Category.Fours:
                    case Category.Fives:
                    case Category.Sixes:
                        {
                            // Example: Fives needs 20 or more and Threes needs 12 or more.
                            if (ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value >= (4 * ((int)FinalCategoryChoice + 1)))
                            {
                                GoodRollDetected(PlayerTypeX, null);
                            }
                            break;
                        }
                    case Category.ThreeOfAKind:
                    case Category.FourOfAKind:
                    case Category.Chance:
                        {
                            if (ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value > 25)
                            {
                                GoodRollDetected(PlayerTypeX, null);
                            }
                            break;
                        }
                    case Category.LargeStraight:
                        {
                            if (CategoryQualify.Value[(int)FinalCategoryChoice] == true)
                            {
                                GoodRollDetected(PlayerTypeX, null);
                            }
                            break;
                        }
                    case Category.Yaktzee:
                        {
                            if (CategoryQualify.Value[(int)FinalCategoryChoice] == true)
                            {
                                GoodRollDetected(PlayerTypeX, null);
                            }
                            break;
                        }
                }
                // Any unqualified fill raises BadRollDetected, including a Chance fill, which
                // IsCategoryQualified treats as always qualified while open.
                if (CategoryQualify.Value[(int)FinalCategoryChoice] == false)
                {
                    BadRollDetected(PlayerTypeX, null);
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }    // Raises either good or bad roll event
        /// <summary>
        /// Learns per first-roll choice. Roll 1 records the category and diagnosis chosen. When the
        /// turn ends (kept roll or roll 3), the final dice are graded against that first choice,
        /// and the matching good or bad counter gains 1. Counters stop at 100, and one found there
        /// sets the engine's AdjustmentTime, which halts this counting until InitializeGame.
        /// </summary>
        private void StoredOddsUpdater(ref Category FirstRollBestCat, ref Diagnosis FirstRollBestDiag, CatDiagArray0To100 StoredGoodRolls, CatDiagArray0To100 StoredBadRolls,
                                      ref Boolean AdjustmentTime, DiagArray0To6 RollDiagnosis, DiceObject Dice, int RollNumberX)
        {
            try
            {
                Boolean GoodRoll = false;
                if (RollNumberX == 1)
                {
                    // Captures the target MakeDecision and KeepOrRoll set on this roll, because
                    // TakeTurn calls this after both. A turn kept on roll 1 is captured but never
                    // graded, since grading happens only on later rolls.
                    FirstRollBestCat = BestCategoryChoice;
                    FirstRollBestDiag = BestDiagnosisChoice;
                }
                else
                {
                    // Grades only on the roll that ends the turn: a kept roll or roll 3.
                    if (KeepRoll == true || RollNumberX == 3)
                    {
                        // Grading by first-roll category. Chance is always good. Yaktzee,
                        // FourOfAKind, ThreeOfAKind and FullHouse are good on five alike. Both
                        // straights are good on a five run, and SmallStraight also on a four run.
                        // FullHouse is good on three plus a pair. The two kinds are good on four
                        // alike, and ThreeOfAKind also on three. A top category is good on three
                        // or more of its face.
                        if (FirstRollBestCat == Category.Chance)
                        { GoodRoll = true; }
                        else if (((FirstRollBestCat == Category.Yaktzee || FirstRollBestCat == Category.FourOfAKind || FirstRollBestCat == Category.ThreeOfAKind ||
                            FirstRollBestCat == Category.FullHouse) && RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value != 0))
                        { GoodRoll = true; }
                        else if ((FirstRollBestCat == Category.LargeStraight || FirstRollBestCat == Category.SmallStraight) && RollDiagnosis.Value[(int)Diagnosis.FiveInARow].Value != 0)
                        { GoodRoll = true; }
                        else if (FirstRollBestCat == Category.SmallStraight && (RollDiagnosis.Value[(int)Diagnosis.FourInARowOpen].Value != 0
                            || RollDiagnosis.Value[(int)Diagnosis.FourInARowClosed].Value != 0))
                        { GoodRoll = true; }
                        else if (FirstRollBestCat == Category.FullHouse && RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value != 0 &&
                            RollDiagnosis.Value[(int)Diagnosis.OnePair].Value != 0)
                        { GoodRoll = true; }
                        else if ((FirstRollBestCat == Category.FourOfAKind || FirstRollBestCat == Category.ThreeOfAKind) && RollDiagnosis.Value[(int)Diagnosis.FourAlike].Value != 0)
                        { GoodRoll = true; }
                        else if ((FirstRollBestCat == Category.ThreeOfAKind) && RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value != 0)
                        { GoodRoll = true; }
                        else if (FirstRollBestCat <= Category.Sixes && (RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value == (int)FirstRollBestCat + 1 ||
                            RollDiagnosis.Value[(int)Diagnosis.FourAlike].Value == (int)FirstRollBestCat + 1 ||
                            RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value == (int)FirstRollBestCat + 1))
                        { GoodRoll = true; }

                        // Only the counter for the graded outcome is checked. A good roll can
                        // latch AdjustmentTime while the bad counter still has room.
                        if (AdjustmentTime == false)
                        {
                            if (GoodRoll == true && StoredGoodRolls.Value[(int)FirstRollBestCat, (int)FirstRollBestDiag].Value < 100)
                            {
                                StoredGoodRolls.Value[(int)FirstRollBestCat, (int)FirstRollBestDiag].Value = StoredGoodRolls.Value[(int)FirstRollBestCat, (int)FirstRollBestDiag].Value + 1;
                            }
                            else if (GoodRoll == true && StoredGoodRolls.Value[(int)FirstRollBestCat, (int)FirstRollBestDiag].Value >= 100)
                            {
                                AdjustmentTime = true;
                            }
                            else if (GoodRoll == false && StoredBadRolls.Value[(int)FirstRollBestCat, (int)FirstRollBestDiag].Value < 100)
                            {
                                StoredBadRolls.Value[(int)FirstRollBestCat, (int)FirstRollBestDiag].Value = StoredBadRolls.Value[(int)FirstRollBestCat, (int)FirstRollBestDiag].Value + 1;
                            }
                            else if (GoodRoll == false && StoredBadRolls.Value[(int)FirstRollBestCat, (int)FirstRollBestDiag].Value >= 100)
                            {
                                AdjustmentTime = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }    // Provides for a 'good' an 'bad' roll count for all Category-Diagnosis keeproll combinations

        // Qualification methodology
        private Boolean IsCategoryQualified(Category Cat, DiagArray0To6 RollDiagnosis, int CurrentPlusMinus)
        {
            /* This method determines qualified categories, suitable for modified PlusMinus*/
            try
            {
                // Closed categories never qualify. Top categories qualify when the scoreboard's
                // CurrentPlusMinus plus face × (matching dice − 3) stays at 0 or above. Example:
                // Fours with two 4s and CurrentPlusMinus 3 gives 3 − 4 = −1, not qualified; with
                // CurrentPlusMinus 5 it gives 1, qualified.
                bool IsQualified = false;
                int dieMatch = 0;
                int addValue = 0;

                if (ScoreBoard.CategoryOpen.Value[(int)Cat] == true)
                {
                    switch (Cat)
                    {
                        case Category.Ones:
                        case Category.Twos:
                        case Category.Threes:
                        case Category.Fours:
                        case Category.Fives:
                        case Category.Sixes:
                            {
                                foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                {
                                    if (Dice.DieCollection[(int)die].Value == (int)Cat + 1)
                                    {
                                        dieMatch++;
                                    }
                                }
                                // Par is three dice, so each matching die above or below three
                                // moves the figure by one face value.
                                addValue = ((int)Cat + 1) * (dieMatch - 3);
                                if (ScoreBoard.CurrentPlusMinus + addValue >= 0) { IsQualified = true; }
                                break;
                            }
                        case Category.ThreeOfAKind:
                            {
                                // Any five, four or three alike qualifies. A full house counts
                                // here because its ThreeAlike is set.
                                if (RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value != 0 || RollDiagnosis.Value[(int)Diagnosis.FourAlike].Value != 0
                                    || RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value != 0) { IsQualified = true; }
                                break;
                            }
                        case Category.FourOfAKind:
                            {
                                if (RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value != 0 || RollDiagnosis.Value[(int)Diagnosis.FourAlike].Value != 0)
                                { IsQualified = true; }
                                break;
                            }
                        case Category.FullHouse:
                            {
                                // Five alike also counts as a full house.
                                if (RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value != 0 ||
                                    (RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value != 0 && RollDiagnosis.Value[(int)Diagnosis.OnePair].Value != 0))
                                {
                                    IsQualified = true;
                                }
                                break;
                            }
                        case Category.SmallStraight:
                            {
                                if (RollDiagnosis.Value[(int)Diagnosis.FiveInARow].Value != 0 || RollDiagnosis.Value[(int)Diagnosis.FourInARowOpen].Value != 0
                                    || RollDiagnosis.Value[(int)Diagnosis.FourInARowClosed].Value != 0) { IsQualified = true; }
                                break;
                            }
                        case Category.LargeStraight:
                            {
                                if (RollDiagnosis.Value[(int)Diagnosis.FiveInARow].Value != 0) { IsQualified = true; }
                                break;
                            }
                        case Category.Yaktzee:
                            {
                                if (RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value != 0) { IsQualified = true; }
                                break;
                            }
                        case Category.Chance:
                            {
                                // Chance qualifies whenever it is open.
                                IsQualified = true;
                                break;
                            }
                        default:
                            {
                                // An unknown category throws; the catch reports it and returns
                                // false.
                                throw new ApplicationException("Category type is undetermined.");
                            }
                    }
                }
                return IsQualified;
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
                return false;
            }
        }    // Returns boolean value for Category being Qualified
        /// <summary>
        /// Adds one for each category the current roll qualifies for. AfterGameUpDate treats more
        /// than four in a game as over-qualified.
        /// </summary>
        private void AdjustCurrentQualifies(ref CatArray0To39 CurrentQualifies, DiagArray0To6 RollDiagnosis, int CurrentPlusMinus)
        {
            try
            {
                foreach (Category cat in Enum.GetValues(typeof(Category)))
                {
                    if (IsCategoryQualified(cat, RollDiagnosis, CurrentPlusMinus))
                    {
                        CurrentQualifies.Value[(int)cat].Value = CurrentQualifies.Value[(int)cat].Value + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }    // Calculates the number of categories that it qualifies for
        /// <summary>
        /// Prepares the final-choice tables for every open category: whether it qualifies, what it
        /// would score now (DecisionScoreBoard), and the stored average minus that score
        /// (DifferenceFromAverage, where larger means more points given up). Top categories add a
        /// bonus share to the score when filling keeps par, or to the cost when it doesn't. Closed
        /// categories end with score 0 and difference 63, which TestLoadIntoCategory prints as -.
        /// </summary>
        private void GetQualifyInfo(DiceObject Dice, DiagArray0To6 RollDiagnosis, ref CatArraybool CategoryQualify, ref CatArraybyte DecisionScoreBoard,
                                    ref CatArraybyte DifferenceFromAverage, CatArray0To50 StoredAverageScoreBoard, ref CatArraybool CategoryOpen,
                                    int CurrentPlusMinus, DieValues OpenTopCategories)
        {
            try
            {
                int Count = 0;
                BonusRange AddValue = new BonusRange();
                int ScoreBoardTotal = 0;
                int checkNumber = 0;
                int DieFaceX;

                foreach (Category cat in Enum.GetValues(typeof(Category)))
                {
                    // The qualify flag is set for every category, open or not; IsCategoryQualified
                    // returns false for closed ones.
                    CategoryQualify.Value[(int)cat] = IsCategoryQualified(cat, RollDiagnosis, ScoreBoard.CurrentPlusMinus);

                    Count = 0;
                    if (CategoryOpen.Value[(int)cat] == true)
                    {
                        switch (cat)
                        {
                            case Category.Ones:
                            case Category.Twos:
                            case Category.Threes:
                            case Category.Fours:
                            case Category.Fives:
                            case Category.Sixes:
                                {
                                    if (OpenTopCategories.Value == 0)
                                    {
                                        AddValue.Value = 0;
                                    }
                                    else
                                    {
                                        // Integer division: 3 open top categories give 35 / 3 =
                                        // 11.
                                        AddValue.Value = 35 / OpenTopCategories.Value;
                                    }
                                    foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                    {
                                        if (Dice.DieCollection[(int)die].Value == (int)cat + 1)
                                        {
                                            Count++;
                                        }
                                    }
                                    DieFaceX = (int)cat + 1;
                                    DecisionScoreBoard.Value[(int)cat] = (sbyte)(Count * DieFaceX);
                                    DifferenceFromAverage.Value[(int)cat] = (sbyte)(StoredAverageScoreBoard.Value[(int)cat].Value - DecisionScoreBoard.Value[(int)cat]);
                                    // Par is checked here against the CurrentPlusMinus parameter,
                                    // which is PlusMinus from PlusMinusFactor; the qualify flag
                                    // above used the scoreboard's own value. Example: Fives with
                                    // three 5s, PlusMinus 0 and 3 open gives score 15 and
                                    // checkNumber 0, so the score becomes 26; with stored average
                                    // 13 the difference is 13 − 15 = −2, taken before the share is
                                    // added.
                                    checkNumber = CurrentPlusMinus + ((Count - 3) * DieFaceX);
                                    if (checkNumber >= 0) { DecisionScoreBoard.Value[(int)cat] = (sbyte)(DecisionScoreBoard.Value[(int)cat] + AddValue.Value); }
                                    if (checkNumber < 0) { DifferenceFromAverage.Value[(int)cat] = (sbyte)(DifferenceFromAverage.Value[(int)cat] + AddValue.Value); }
                                    break;
                                }
                            case Category.ThreeOfAKind:
                                {
                                    // ThreeOfAKind and FourOfAKind score the dice sum only when
                                    // qualified; otherwise 0, making the difference the full
                                    // stored average.
                                    if (CategoryQualify.Value[(int)cat] == true)
                                    {
                                        ScoreBoardTotal = 0;
                                        foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                        {
                                            ScoreBoardTotal = ScoreBoardTotal + Dice.DieCollection[(int)die].Value;
                                        }
                                        DecisionScoreBoard.Value[(int)cat] = (sbyte)ScoreBoardTotal;
                                    }
                                    else
                                    {
                                        DecisionScoreBoard.Value[(int)cat] = 0;
                                    }
                                    DifferenceFromAverage.Value[(int)cat] = (sbyte)(StoredAverageScoreBoard.Value[(int)cat].Value - DecisionScoreBoard.Value[(int)cat]);
                                    break;
                                }
                            case Category.FourOfAKind:
                                {
                                    if (CategoryQualify.Value[(int)cat] == true)
                                    {
                                        ScoreBoardTotal = 0;
                                        foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                        {
                                            ScoreBoardTotal = ScoreBoardTotal + Dice.DieCollection[(int)die].Value;
                                        }
                                        DecisionScoreBoard.Value[(int)cat] = (sbyte)ScoreBoardTotal;
                                    }
                                    else
                                    {
                                        DecisionScoreBoard.Value[(int)cat] = 0;
                                    }
                                    DifferenceFromAverage.Value[(int)cat] = (sbyte)(StoredAverageScoreBoard.Value[(int)cat].Value - DecisionScoreBoard.Value[(int)cat]);
                                    break;
                                }
                            case Category.FullHouse:
                                {
                                    if (CategoryQualify.Value[(int)cat] == true)
                                    {
                                        DecisionScoreBoard.Value[(int)cat] = 25;
                                    }
                                    else
                                    {
                                        DecisionScoreBoard.Value[(int)cat] = 0;
                                    }
                                    DifferenceFromAverage.Value[(int)cat] = (sbyte)(StoredAverageScoreBoard.Value[(int)cat].Value - DecisionScoreBoard.Value[(int)cat]);
                                    break;
                                }
                            case Category.SmallStraight:
                                {
                                    if (CategoryQualify.Value[(int)cat] == true)
                                    {
                                        DecisionScoreBoard.Value[(int)cat] = 30;
                                    }
                                    else
                                    {
                                        DecisionScoreBoard.Value[(int)cat] = 0;
                                    }
                                    DifferenceFromAverage.Value[(int)cat] = (sbyte)(StoredAverageScoreBoard.Value[(int)cat].Value - DecisionScoreBoard.Value[(int)cat]);
                                    break;
                                }
                            case Category.LargeStraight:
                                {
                                    if (CategoryQualify.Value[(int)cat] == true)
                                    {
                                        DecisionScoreBoard.Value[(int)cat] = 40;
                                    }
                                    else
                                    {
                                        DecisionScoreBoard.Value[(int)cat] = 0;
                                    }
                                    DifferenceFromAverage.Value[(int)cat] = (sbyte)(StoredAverageScoreBoard.Value[(int)cat].Value - DecisionScoreBoard.Value[(int)cat]);
                                    break;
                                }
                            case Category.Yaktzee:
                                {
                                    if (CategoryQualify.Value[(int)cat] == true)
                                    {
                                        DecisionScoreBoard.Value[(int)cat] = 50;
                                    }
                                    else
                                    {
                                        DecisionScoreBoard.Value[(int)cat] = 0;
                                    }
                                    DifferenceFromAverage.Value[(int)cat] = (sbyte)(StoredAverageScoreBoard.Value[(int)cat].Value - DecisionScoreBoard.Value[(int)cat]);
                                    break;
                                }
                            case Category.Chance:
                                {
                                    // Chance always scores the sum, so its difference goes
                                    // negative when the dice beat the average. Example: average 22
                                    // and sum 26 give −4.
                                    ScoreBoardTotal = 0;
                                    foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                    {
                                        ScoreBoardTotal = ScoreBoardTotal + Dice.DieCollection[(int)die].Value;
                                    }
                                    DecisionScoreBoard.Value[(int)cat] = (sbyte)ScoreBoardTotal;
                                    DifferenceFromAverage.Value[(int)cat] = (sbyte)(StoredAverageScoreBoard.Value[(int)cat].Value - DecisionScoreBoard.Value[(int)cat]);
                                    break;
                                }
                        }
                    }
                }   // CategoryX
                foreach (Category cat in Enum.GetValues(typeof(Category)))
                {
                    // After the loop, closed categories are overwritten with score 0 and
                    // difference 63.
                    if (CategoryOpen.Value[(int)cat] == false)
                    {
                        DecisionScoreBoard.Value[(int)cat] = 0;
                        DifferenceFromAverage.Value[(int)cat] = 63;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }   // Load ScoreBoard
        /// <summary>
        /// Picks the open category with the smallest DifferenceFromAverage, the one giving up least
        /// against its average. The first scan seeds the search with the first open category other
        /// than BestCategoryChoice. The second scan covers every open category, BestCategoryChoice
        /// included, and keeps the earlier one on ties. Example: Ones 1, Chance −5, Yaktzee 50 with
        /// Chance as best: the seed is Ones, and Chance wins. With no other category open,
        /// BestCategoryChoice is returned.
        /// </summary>
        private void GetLeastHurtfulCategory(ref Category LeastHurtfulCategory, Category BestCategoryChoice, CatArraybool CategoryOpen, CatArraybyte DecisionScoreBoard)
        {
            try
            {
                int SmallestDiffX = 0;
                bool CatFound = false;
                // This section fills the variable DiffX and determines the lesser yielding category.
                foreach (Category cat in Enum.GetValues(typeof(Category)))
                {
                    if (CategoryOpen.Value[(int)cat] == true && CatFound == false && cat != BestCategoryChoice)
                    {
                        LeastHurtfulCategory = cat;
                        SmallestDiffX = DifferenceFromAverage.Value[(int)LeastHurtfulCategory];
                        CatFound = true;
                    }
                }   // CategoryX
                // No other open category was found, so the fallback is the best choice itself.
                if (CatFound == false)
                {
                    LeastHurtfulCategory = BestCategoryChoice;
                }
                else
                {
                    for (Category cat = Category.Ones; cat <= Category.Chance; cat++)
                    {
                        if (CategoryOpen.Value[(int)cat] == true && DifferenceFromAverage.Value[(int)cat] < SmallestDiffX)
                        {
                            LeastHurtfulCategory = cat;
                            SmallestDiffX = DifferenceFromAverage.Value[(int)cat];
                        }
                    }   // IX
                }   // CategoryFound
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }   // Load Diff Array. Find smallest
        /* Final Category Choice :  This section takes into consideration 
         * both the BestCategory selection as well as the LeastHurtful,
         * finds scenarios which a definite choice is available, looks at a keeproll
         * joins the considerations, and complete the choice. */
        private void GetFinalCategoryChoice(ref Category FinalCategoryChoice, Category LeastHurtfulCategory, Category BestCategoryChoice, CatArraybool CategoryOpen,
                                            CatArraybool CategoryQualify, CatArraybyte DifferenceFromAverage, Boolean KeepRoll)
        {
            // Resolves BestCategoryChoice against LeastHurtfulCategory in order. A kept roll, or a
            // best choice that qualifies while the fallback doesn't, takes the best choice, with
            // two exceptions. The fallback wins if only it qualifies. The best wins against a
            // Chance fallback. When both qualify, the higher DecisionScoreBoard wins and ties go
            // to the fallback. It reads the engine's RollDiagnosis, RollTurnX, OpenTopCategories
            // and DecisionScoreBoard.
            try
            {
                /* First the critical scenario is checked.  The keeproll has done the work to find
                 * the BestCategory and it's not known whether the LHC is another good
                 * option and the only possible special case is LHC being the ChanceZ and
                 * selecting a good roll too early or roll number 3. */
                if (KeepRoll == true || ((CategoryQualify.Value[(int)BestCategoryChoice] == true) && (CategoryQualify.Value[(int)LeastHurtfulCategory] == false)))
                {
                    // On this branch an open Yaktzee always takes five alike.
                    if (CategoryOpen.Value[(int)Category.Yaktzee] == true && RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value != 0)
                    {
                        FinalCategoryChoice = Category.Yaktzee;
                    }
                    else if (BestCategoryChoice == Category.Chance && LeastHurtfulCategory <= Category.Twos && RollTurnX < 4)
                    {
                        // Before turn 4, a Chance target gives way to a Ones or Twos fallback.
                        FinalCategoryChoice = LeastHurtfulCategory;
                    }
                    else
                    {
                        FinalCategoryChoice = BestCategoryChoice;
                    }
                }
                else if (CategoryQualify.Value[(int)LeastHurtfulCategory] == true && CategoryQualify.Value[(int)BestCategoryChoice] == false)
                {
                    FinalCategoryChoice = LeastHurtfulCategory;
                }
                else if (CategoryQualify.Value[(int)BestCategoryChoice] == true && LeastHurtfulCategory == Category.Chance)
                {
                    // A qualifying best choice is never displaced by a Chance fallback.
                    FinalCategoryChoice = BestCategoryChoice;
                }
                else if (CategoryQualify.Value[(int)BestCategoryChoice] == true && CategoryQualify.Value[(int)LeastHurtfulCategory] == true)
                {
                    // Ties go to the fallback.
                    if (DecisionScoreBoard.Value[(int)BestCategoryChoice] > DecisionScoreBoard.Value[(int)LeastHurtfulCategory])
                    {
                        FinalCategoryChoice = BestCategoryChoice;
                    }
                    else
                    {
                        FinalCategoryChoice = LeastHurtfulCategory;
                    }
                }
                else if (CategoryQualify.Value[(int)BestCategoryChoice] == false && CategoryQualify.Value[(int)LeastHurtfulCategory] == false)
                {
                    // When neither qualifies, a zero gets written. Ones is chosen while it is open
                    // and three or more top categories remain open, then Yaktzee if either pick is
                    // Yaktzee, then LargeStraight over a SmallStraight fallback, else the
                    // fallback.
                    if (ScoreBoard.CategoryOpen.Value[(int)Category.Ones] == true && OpenTopCategories.Value >= 3)
                    {
                        FinalCategoryChoice = Category.Ones;
                    }
                    else if (BestCategoryChoice == Category.Yaktzee || LeastHurtfulCategory == Category.Yaktzee)
                    {
                        FinalCategoryChoice = Category.Yaktzee;
                    }
                    else if (BestCategoryChoice == Category.LargeStraight && LeastHurtfulCategory == Category.SmallStraight)
                    {
                        FinalCategoryChoice = BestCategoryChoice;
                    }
                    else
                    {
                        FinalCategoryChoice = LeastHurtfulCategory;
                    }
                }
                else
                {
                    FinalCategoryChoice = BestCategoryChoice;
                }
                KeepRoll = true;
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Closes the category, scores it from the dice, writes the category's display string on
        /// ScoreBoard and calls AudioFeedback. Top categories sum the dice showing their face.
        /// ThreeOfAKind, FourOfAKind and Chance sum all five dice, the first two only when
        /// qualified. FullHouse scores 25, SmallStraight 30, LargeStraight 40 and Yaktzee 50 when
        /// qualified, and an unqualified fill scores 0. CategoryQualify must be current, so
        /// GetQualifyInfo runs before this.
        /// </summary>
        private void LoadintoCategory(ref ScoreBoardObject ScoreBoard, DiceObject Dice, CatArraybool CategoryQualify, Category FinalCategoryChoice)
        {
            try
            {
                if (ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice] == null)
                {
                    ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice] = new ScoreRange();
                }
                ScoreBoard.CategoryOpen.Value[(int)FinalCategoryChoice] = false;
                // Starting from 0 keeps the sums below from adding onto a score left from an
                // earlier fill of the same category.
                ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value = 0;
                switch (FinalCategoryChoice)
                {
                    case Category.Ones:
                        {
                            // Example: dice 3,3,5,3,1 into Threes give 3 + 3 + 3 = 9.
                            foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                            {
                                if (Dice.DieCollection[(int)die].Value == (int)FinalCategoryChoice + 1)
                                {
                                    ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value = ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value + Dice.DieCollection[(int)die].Value;
                                }
                            }
                            ScoreBoard.Ones = Convert.ToString(ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value);
                            break;
                        }
                    case Category.Twos:
                        {
                            foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                            {
                                if (Dice.DieCollection[(int)die].Value == (int)FinalCategoryChoice + 1)
                                {
                                    ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value = ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value + Dice.DieCollection[(int)die].Value;
                                }
                            }
                            ScoreBoard.Twos = Convert.ToString(ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value);
                            break;
                        }
                    case Category.Threes:
                        {
                            foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                            {
                                if (Dice.DieCollection[(int)die].Value == (int)FinalCategoryChoice + 1)
                                {
                                    ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value = ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value + Dice.DieCollection[(int)die].Value;
                                }
                            }
                            ScoreBoard.Threes = Convert.ToString(ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value);
                            break;
                        }
                    case Category.Fours:
                        {
                            foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                            {
                                if (Dice.DieCollection[(int)die].Value == (int)FinalCategoryChoice + 1)
                                {
                                    ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value = ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value + Dice.DieCollection[(int)die].Value;
                                }
                            }
                            ScoreBoard.Fours = Convert.ToString(ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value);
                            break;
                        }
                    case Category.Fives:
                        {
                            foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                            {
                                if (Dice.DieCollection[(int)die].Value == (int)FinalCategoryChoice + 1)
                                {
                                    ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value = ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value + Dice.DieCollection[(int)die].Value;
                                }
                            }
                            ScoreBoard.Fives = Convert.ToString(ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value);
                            break;
                        }
                    case Category.Sixes:
                        {
                            foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                            {
                                if (Dice.DieCollection[(int)die].Value == (int)FinalCategoryChoice + 1)
                                {
                                    ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value = ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value + Dice.DieCollection[(int)die].Value;
                                }
                            }
                            ScoreBoard.Sixes = Convert.ToString(ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value);
                            break;
                        }
                    case Category.ThreeOfAKind:
                        {
                            // An unqualified kind is written as 0, closing the category with no
                            // points.
                            if (CategoryQualify.Value[(int)FinalCategoryChoice] == true)
                            {
                                foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                {
                                    ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value = ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value + Dice.DieCollection[(int)die].Value;
                                }
                            }
                            ScoreBoard.ThreeOfAKind = Convert.ToString(ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value);
                            break;
                        }
                    case Category.FourOfAKind:
                        {
                            if (CategoryQualify.Value[(int)FinalCategoryChoice] == true)
                            {
                                foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                {
                                    ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value = ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value + Dice.DieCollection[(int)die].Value;
                                }
                            }
                            ScoreBoard.FourOfAKind = Convert.ToString(ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value);
                            break;
                        }

                    case Category.FullHouse:
                        {
                            if (CategoryQualify.Value[(int)FinalCategoryChoice] == true)
                            {
                                ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value = 25;
                            }
                            ScoreBoard.FullHouse = Convert.ToString(ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value);
                            break;
                        }
                    case Category.SmallStraight:
                        {
                            if (CategoryQualify.Value[(int)FinalCategoryChoice] == true)
                            {
                                ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value = 30;
                            }
                            ScoreBoard.SmallStraight = Convert.ToString(ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value);
                            break;
                        }
                    case Category.LargeStraight:
                        {
                            if (CategoryQualify.Value[(int)FinalCategoryChoice] == true)
                            {
                                ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value = 40;
                            }
                            ScoreBoard.LargeStraight = Convert.ToString(ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value);
                            break;
                        }
                    case Category.Yaktzee:
                        {
                            if (CategoryQualify.Value[(int)FinalCategoryChoice] == true)
                            {
                                ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value = 50;
                            }
                            ScoreBoard.Yaktzee = Convert.ToString(ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value);
                            break;
                        }
                    case Category.Chance:
                        {
                            foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                            {
                                ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value = ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value + Dice.DieCollection[(int)die].Value;
                            }
                            ScoreBoard.Chance = Convert.ToString(ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value);
                            break;
                        }
                }
                // The events fire after the score and display string are written, so subscribers
                // see the new value.
                AudioFeedback(CategoryQualify, FinalCategoryChoice);

            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Reverses LoadintoCategory for one category: reopens it, zeroes its score and blanks its
        /// display string. Events already raised are not undone. The score entry must exist, so the
        /// category must have been filled at least once; otherwise the access throws and is
        /// reported.
        /// </summary>
        private void UndoLoadintoCategory(ref ScoreBoardObject ScoreBoard, DiceObject Dice, CatArraybool CategoryQualify, Category FinalCategoryChoice)
        {
            try
            {
                ScoreBoard.CategoryOpen.Value[(int)FinalCategoryChoice] = true;
                ScoreBoard.CategoryScore.Value[(int)FinalCategoryChoice].Value = 0;
                switch (FinalCategoryChoice)
                {
                    case Category.Ones: { ScoreBoard.Ones = string.Empty; break; }
                    case Category.Twos: { ScoreBoard.Twos = string.Empty; break; }
                    case Category.Threes: { ScoreBoard.Threes = string.Empty; break; }
                    case Category.Fours: { ScoreBoard.Fours = string.Empty; break; }
                    case Category.Fives: { ScoreBoard.Fives = string.Empty; break; }
                    case Category.Sixes: { ScoreBoard.Sixes = string.Empty; break; }
                    case Category.ThreeOfAKind: { ScoreBoard.ThreeOfAKind = string.Empty; break; }
                    case Category.FourOfAKind: { ScoreBoard.FourOfAKind = string.Empty; break; }
                    case Category.FullHouse: { ScoreBoard.FullHouse = string.Empty; break; }
                    case Category.SmallStraight: { ScoreBoard.SmallStraight = string.Empty; break; }
                    case Category.LargeStraight: { ScoreBoard.LargeStraight = string.Empty; break; }
                    case Category.Yaktzee: { ScoreBoard.Yaktzee = string.Empty; break; }
                    case Category.Chance: { ScoreBoard.Chance = string.Empty; break; }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// For each open category and present diagnosis, computes (odds × odds weight + points ×
        /// points weight + position × position weight − compatibility × compatibility weight) /
        /// 100, rounded with RoundX and clamped to 0 to 100. Every other cell is 0. Only odds vary
        /// by diagnosis. Example: ratings 90, 10, 52 and 31 with weights 40, 30, 20 and 10 give
        /// (3600 + 300 + 1040 − 310) / 100 = 46.3 → 46.7 → 47.
        /// </summary>
        private void GetDecisionInfo(ref CatDiagArray0To100 RollDecision, DiagArray0To6 RollDiagnosis, CatDiagArray0To100 BestOddsRanking, CatArray0To100 BestPointsRanking,
                                     CatArray0To100 BestPositionRanking, CatArray0To100 BestCompatibleRanking, IntPercentile OddsWeightingFactor, IntPercentile PointsWeightingFactor,
                                     IntPercentile PositionWeightingFactor, IntPercentile CompatibleWeightingFactor, CatArraybool CategoryOpen, int RollNumberX)
        {
            try
            {
                double SRDblX = 0;
                int RollDecisionX;

                foreach (Category cat in Enum.GetValues(typeof(Category)))
                {
                    foreach (Diagnosis diag in Enum.GetValues(typeof(Diagnosis)))
                    {
                        // Closed categories and absent groupings get 0, which MakeDecision treats
                        // as no candidate.
                        if (RollDiagnosis.Value[(int)diag].Value != 0 && CategoryOpen.Value[(int)cat] == true)
                        {
                            if (RollNumberX != 3)
                            {
                                SRDblX = (BestOddsRanking.Value[(int)cat, (int)diag].Value * OddsWeightingFactor.Value +
                                                  BestPointsRanking.Value[(int)cat].Value * PointsWeightingFactor.Value +
                                                  BestPositionRanking.Value[(int)cat].Value * PositionWeightingFactor.Value -
                                                  BestCompatibleRanking.Value[(int)cat].Value * CompatibleWeightingFactor.Value) / 100d;
                            }
                            else
                            {
                                SRDblX = (BestOddsRanking.Value[(int)cat, (int)diag].Value * OddsWeightingFactor.Value +
                                                 BestPointsRanking.Value[(int)cat].Value * PointsWeightingFactor.Value +
                                                 BestPositionRanking.Value[(int)cat].Value * PositionWeightingFactor.Value -
                                                 BestCompatibleRanking.Value[(int)cat].Value * CompatibleWeightingFactor.Value) / 100d;
                            }
                            /* The following three lines seem to be superfluous, either the 
                             * decision is made or is from another roll with no effect here. */
                            RollDecisionX = RoundX(SRDblX);
                            // A large compatibility subtraction can push the sum below 0, and
                            // heavy weights can push it past 100, so both ends are clamped.
                            if (RollDecisionX > 100) { RollDecisionX = 100; }
                            if (RollDecisionX < 0) { RollDecisionX = 0; }
                            if (RollDecision.Value[(int)cat, (int)diag] == null)
                            {
                                RollDecision.Value[(int)cat, (int)diag] = new IntPercentile();
                            }
                            if (BestOddsRanking.Value[(int)cat, (int)diag].Value == 0 && RollNumberX == 3)
                            {
                                RollDecision.Value[(int)cat, (int)diag].Value = RollDecisionX;  // ResetDecision ... it's a last roll
                            }
                            else
                            {
                                RollDecision.Value[(int)cat, (int)diag].Value = RollDecisionX;  // LoadInMatrix
                            }
                        }
                        else
                        {
                            if (RollDecision.Value[(int)cat, (int)diag] == null)
                            {
                                RollDecision.Value[(int)cat, (int)diag] = new IntPercentile();
                            }
                            RollDecision.Value[(int)cat, (int)diag].Value = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Chooses the category and grouping to aim for and whether to throw all dice. It first
        /// seeds with the first open category, in enum order, that has any non-zero decision, or
        /// else a fallback. A second scan takes any strictly higher cell, and on a tie a later cell
        /// only under the conditions noted there. A chain of overrides then reshapes particular
        /// picks. A last switch sets RollAllDice and may swap between pairs or to a singleton.
        /// </summary>
        private void MakeDecision(ref Category BestCategoryChoice, ref Diagnosis BestDiagnosisChoice, DiagArray0To6 RollDiagnosis, CatDiagArray0To100 RollDecision,
                                  ref Boolean RollAllDice, int RollNumberX, CatArraybool CategoryOpen)
        {
            try
            {
                Boolean ChoiceFound = false;
                // With nothing non-zero, the loops leave CatX as the last open category and DiagX
                // as the last diagnosis in enum order. With no category open at all, they keep
                // Ones and SingleDie5.
                Category CatX = Category.Ones;
                Diagnosis DiagX = Diagnosis.SingleDie5;
                foreach (Category cat in Enum.GetValues(typeof(Category)))
                {
                    foreach (Diagnosis diag in Enum.GetValues(typeof(Diagnosis)))
                    {
                        if (CategoryOpen.Value[(int)cat] == true)
                        {
                            CatX = cat;
                            DiagX = diag;
                            if (RollDecision.Value[(int)cat, (int)diag].Value != 0)
                            {
                                BestDiagnosisChoice = diag;
                                BestCategoryChoice = cat;
                                ChoiceFound = true;
                                break;  // Diag
                            }
                        }
                    }  // iCategory
                    if (ChoiceFound == true) { break; }  // iDiagnosis
                }
                // If no choice was made, this applies the default calculations
                if (ChoiceFound == false)
                {
                    BestCategoryChoice = CatX;
                    BestDiagnosisChoice = DiagX;
                    // A top-category fallback aimed past the pairs is pointed at a pair of its
                    // face when one exists. OnePair holds the lower pair and TwoPair the higher.
                    if (BestCategoryChoice <= Category.Sixes && BestDiagnosisChoice > Diagnosis.OnePair)
                    {
                        if (RollDiagnosis.Value[(int)Diagnosis.OnePair].Value == (int)BestCategoryChoice + 1)
                        {
                            BestDiagnosisChoice = Diagnosis.OnePair;
                        }
                        else if (RollDiagnosis.Value[(int)Diagnosis.TwoPair].Value == (int)BestCategoryChoice + 1)
                        {
                            BestDiagnosisChoice = Diagnosis.TwoPair;
                        }
                    }
                }   // Not Choice
                else
                {
                    ChoiceFound = false;
                }   // Defaults
                // The scan runs diagnosis by diagnosis. On roll 3 a tie moves the pick only to an
                // unqualified Chance cell; before roll 3 it moves to any later non-Chance cell.
                foreach (Diagnosis diag in Enum.GetValues(typeof(Diagnosis)))
                {
                    foreach (Category cat in Enum.GetValues(typeof(Category)))
                    {
                        if (CategoryOpen.Value[(int)cat] == true && RollDecision.Value[(int)cat, (int)diag].Value != 0)
                        {
                            if (RollDecision.Value[(int)cat, (int)diag].Value > RollDecision.Value[(int)BestCategoryChoice, (int)BestDiagnosisChoice].Value)
                            {
                                ChoiceFound = true;
                                BestCategoryChoice = cat;
                                BestDiagnosisChoice = diag;
                            }
                            else if (RollDecision.Value[(int)cat, (int)diag].Value == RollDecision.Value[(int)BestCategoryChoice, (int)BestDiagnosisChoice].Value)
                            {
                                /* This quite complicated if statement specifies that a diagnosis
                                 * in the same category as the already chosen, only take if it is 
                                 * a chance upon the third roll.
                                 * Trash out the rest */
                                if ((cat == Category.Chance && IsCategoryQualified(cat, RollDiagnosis, ScoreBoard.CurrentPlusMinus) == false && RollNumberX == 3)
                                    || (cat != Category.Chance && RollNumberX < 3))
                                {
                                    ChoiceFound = true;
                                    BestCategoryChoice = cat;
                                    BestDiagnosisChoice = diag;
                                }
                            }
                        }
                    }   // iCategory
                }   // iDiagnosis
                /* This section specifies an absolute purity in select circumstances :
                 * Threeofakind = 2 - ThreeOfAKind works from 2... ugly hard coded
                 * Change 5 - Change not allowed very often
                 * FourOfAKind = 4 - Can take FourOfAKind for Yaktzee, etc.
                 * Yaktzee = 5 - Yaktzee only decides good possibilities in other categories for keeps
                 * FullHouse 4 or 5
                 * LargeStraight 
                 * Seen some numbers that are getting obsolete diagnoses turn out bad */               
                if (BestCategoryChoice == Category.ThreeOfAKind)
                {
                    // ThreeOfAKind aimed at 1s goes to Ones, or to Twos on the lower pair when
                    // Twos is open and the higher pair is 2s.
                    if (RollDiagnosis.Value[(int)BestDiagnosisChoice].Value == 1 && CategoryOpen.Value[(int)Category.Ones] == true)
                    {
                        ChoiceFound = true;
                        if (CategoryOpen.Value[(int)Category.Twos] == false || RollDiagnosis.Value[(int)Diagnosis.TwoPair].Value != 2)
                        {
                            BestCategoryChoice = Category.Ones;
                        }
                        else
                        {
                            BestCategoryChoice = Category.Twos;
                            BestDiagnosisChoice = Diagnosis.OnePair;
                        }
                    }
                    else if (RollDiagnosis.Value[(int)BestDiagnosisChoice].Value == 2 && CategoryOpen.Value[(int)Category.Twos] == true)
                    {
                        ChoiceFound = true;
                        BestCategoryChoice = Category.Twos;
                    }
                }
                else if (BestCategoryChoice == Category.Chance && RollDiagnosis.Value[(int)BestDiagnosisChoice].Value > 2)
                {
                    // Chance aimed at a face above 2 is redirected to Yaktzee, or to FourOfAKind
                    // if Yaktzee is closed, keeping the same grouping.
                    if (CategoryOpen.Value[(int)Category.Yaktzee] == true)
                    {
                        ChoiceFound = true;
                        BestCategoryChoice = Category.Yaktzee;
                    }
                    else if (CategoryOpen.Value[(int)Category.FourOfAKind] == true)
                    {
                        ChoiceFound = true;
                        BestCategoryChoice = Category.FourOfAKind;
                    }
                }
                else if (BestCategoryChoice <= Category.Sixes && BestCategoryChoice > Category.Threes && RollDiagnosis.Value[(int)BestDiagnosisChoice].Value > 3
                    && CategoryOpen.Value[(int)Category.FourOfAKind] == true && ScoreBoard.CurrentPlusMinus > 5 && (RollNumberX < 3)
                    && (BestDiagnosisChoice == Diagnosis.OnePair || BestDiagnosisChoice == Diagnosis.ThreeAlike)) // Early Carryover
                {
                    // Early carryover: on rolls 1 and 2, with the scoreboard more than 5 over par,
                    // a Fours, Fives or Sixes target held on a pair or three of a face above 3
                    // moves to FourOfAKind.
                    ChoiceFound = true;
                    BestCategoryChoice = Category.FourOfAKind;
                }
                else if (BestCategoryChoice == Category.Yaktzee && BestDiagnosisChoice > Diagnosis.OnePair && RollDiagnosis.Value[(int)Diagnosis.OnePair].Value != 0)
                {
                    // Yaktzee aimed past a pair while a pair exists goes to the pair's top
                    // category if that is open. Otherwise it stays Yaktzee but holds the pair when
                    // the chosen grouping's own top category is closed. Example: 2,2,4,5,6 as
                    // Yaktzee on a single, with Twos open, becomes Twos on OnePair.
                    Category CatDemolition = GetTopCategory(RollDiagnosis.Value[(int)Diagnosis.OnePair].Value);
                    if (CategoryOpen.Value[(int)CatDemolition] == true)
                    {
                        BestCategoryChoice = CatDemolition;
                        ChoiceFound = true;
                    }
                    else if (RollDiagnosis.Value[(int)BestDiagnosisChoice].Value != 0 && CategoryOpen.Value[(int)GetTopCategory(RollDiagnosis.Value[(int)BestDiagnosisChoice].Value)] == false)
                    {
                        ChoiceFound = true;
                    }
                    if (ChoiceFound == true)
                    {
                        BestDiagnosisChoice = Diagnosis.OnePair;
                    }
                }
                else if ((BestCategoryChoice == Category.Yaktzee || BestCategoryChoice == Category.LargeStraight) && BestDiagnosisChoice > Diagnosis.OnePair
                    && CategoryOpen.Value[(int)Category.FullHouse] == true && RollDiagnosis.Value[(int)Diagnosis.FourAlike].Value != 0)
                {
                    // With four alike and FullHouse open, a Yaktzee or LargeStraight target aimed
                    // past a pair becomes FullHouse on the four.
                    ChoiceFound = true;
                    BestCategoryChoice = Category.FullHouse;
                    BestDiagnosisChoice = Diagnosis.FourAlike;
                }
                else if (BestCategoryChoice == Category.LargeStraight && BestDiagnosisChoice > Diagnosis.TwoInARowOpen
                    && CategoryOpen.Value[(int)Category.ThreeOfAKind] == true && RollDiagnosis.Value[(int)Diagnosis.OnePair].Value > 3)
                {
                    // A LargeStraight target on a grouping after TwoInARowOpen in enum order, with
                    // a pair of 4s or higher and ThreeOfAKind open, switches to ThreeOfAKind on
                    // that pair.
                    ChoiceFound = true;
                    BestCategoryChoice = Category.ThreeOfAKind;
                    BestDiagnosisChoice = Diagnosis.OnePair;
                }
                else if (RollTurnX > 9 && BestCategoryChoice == Category.Yaktzee && BestDiagnosisChoice == Diagnosis.OnePair && RollDiagnosis.Value[(int)Diagnosis.OnePair].Value != 0)
                {
                    // After turn 9, Yaktzee on a pair tries a singleton whose top category is
                    // open. If none is found, the choice is left as it was.
                    Category CatX1 = BestCategoryChoice;
                    Diagnosis DiagX1 = BestDiagnosisChoice;
                    Boolean ProceedWithDecision = GetBestSingletonTopCategoryAndDiagnosis(ref BestCategoryChoice, ref BestDiagnosisChoice, RollDiagnosis);
                    if (ProceedWithDecision == false)
                    {
                        if (ScoreBoard.CurrentPlusMinus + ((int)CatX1 + 1) * 2 >= 0)
                        {
                            /* Only effect the decision if it is beneficial. */
                            BestCategoryChoice = CatX1;
                            BestDiagnosisChoice = DiagX1;
                        }
                    }
                }
                // Reroll Prep  Optional bypassing of input.
                RollAllDice = true;
                // RollAllDice starts true, and each case below clears it when some die is worth
                // keeping.
                switch (BestCategoryChoice)
                {
                    case Category.Ones:
                    case Category.Twos:
                    case Category.Threes:
                    case Category.Fours:
                    case Category.Fives:
                    case Category.Sixes:
                        {
                            // With two pairs on roll 2 or 3 and the higher pair's category chosen,
                            // the target switches to the lower pair's category if that is open,
                            // unless the lower pair is 1s while Chance is open.
                            if (RollNumberX > 1 && RollDiagnosis.Value[(int)Diagnosis.TwoPair].Value != 0 && RollDiagnosis.Value[(int)Diagnosis.OnePair].Value != 0
                                && GetTopCategory(RollDiagnosis.Value[(int)Diagnosis.TwoPair].Value) == BestCategoryChoice
                                && CategoryOpen.Value[(int)GetTopCategory(RollDiagnosis.Value[(int)Diagnosis.OnePair].Value)] == true
                                && (RollDiagnosis.Value[(int)Diagnosis.OnePair].Value != 1 || CategoryOpen.Value[(int)Category.Chance] == false))
                            {
                                BestCategoryChoice = GetTopCategory(RollDiagnosis.Value[(int)Diagnosis.OnePair].Value);
                                BestDiagnosisChoice = Diagnosis.OnePair;
                            }
                            else if (RollNumberX > 1 && BestDiagnosisChoice > Diagnosis.OnePair)
                            {                                
                                // Past roll 1, a top target on a grouping beyond the pairs tries a
                                // singleton. The result stands only when both the category and the
                                // grouping changed; otherwise the old pick is restored.
                                Category CatDemolitionX = BestCategoryChoice;
                                Diagnosis DiagDemolitionX = BestDiagnosisChoice;
                                GetBestSingletonTopCategoryAndDiagnosis(ref BestCategoryChoice, ref BestDiagnosisChoice, RollDiagnosis);
                                if (BestDiagnosisChoice == DiagDemolitionX || BestCategoryChoice == CatDemolitionX)
                                {
                                    BestCategoryChoice = CatDemolitionX;
                                    BestDiagnosisChoice = DiagDemolitionX;
                                }
                            }
                            // Hyper necessary step but 'if' protects the other fifty percent.
                            foreach (DieNumber DieX in Enum.GetValues(typeof(DieNumber)))
                            {
                                // Any die showing the target face means something is worth
                                // keeping.
                                if ((int)BestCategoryChoice + 1 == Dice.DieCollection[(int)DieX].Value)
                                {
                                    RollAllDice = false;
                                }
                            }   // DieX
                            break;
                        }
                    case Category.SmallStraight:
                    case Category.LargeStraight:
                        {
                            // For straights, any die from 2 to 5 is worth keeping.
                            foreach (DieNumber DieX in Enum.GetValues(typeof(DieNumber)))
                            { if (Dice.DieCollection[(int)DieX].Value != 6 && Dice.DieCollection[(int)DieX].Value != 1) { RollAllDice = false; } }
                            break;
                        }
                    case Category.ThreeOfAKind:
                    case Category.FourOfAKind:
                    case Category.FullHouse:
                    case Category.Yaktzee:
                        {
                            // WIth this change 95 percent of times will roll ReRoll seems
                            if (RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value != 0 || RollDiagnosis.Value[(int)Diagnosis.FourAlike].Value != 0 || RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value != 0
                                || RollDiagnosis.Value[(int)Diagnosis.OnePair].Value != 0 || RollDiagnosis.Value[(int)Diagnosis.TwoPair].Value != 0) { RollAllDice = false; }
                            if (BestDiagnosisChoice == Diagnosis.OnePair && RollDiagnosis.Value[(int)Diagnosis.TwoPair].Value > RollDiagnosis.Value[(int)Diagnosis.OnePair].Value)
                            {
                                BestDiagnosisChoice = Diagnosis.TwoPair;
                            }
                            else if (BestDiagnosisChoice == Diagnosis.TwoPair && RollDiagnosis.Value[(int)Diagnosis.TwoPair].Value != 0
                                && RollDiagnosis.Value[(int)Diagnosis.OnePair].Value != 0 && CategoryOpen.Value[(int)GetTopCategory(RollDiagnosis.Value[(int)Diagnosis.TwoPair].Value)] == false
                                && CategoryOpen.Value[(int)GetTopCategory(RollDiagnosis.Value[(int)Diagnosis.OnePair].Value)] == true)
                            {
                                BestDiagnosisChoice = Diagnosis.OnePair;
                            }
                            break;
                        }
                    case Category.Chance:
                        {
                            // Chance always keeps; KeepOrRoll's face rule decides which dice.
                            RollAllDice = false;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }    // This is the key method
        /// <summary>
        /// Turns the decision into per-die throw-away flags and sets KeepRoll true only if nothing
        /// is to be thrown; a true KeepRoll also fixes FinalCategoryChoice to the target at the
        /// end. Branches may retarget BestCategoryChoice and BestDiagnosisChoice. Flags are written
        /// only where a branch decides, and untouched dice keep earlier flags; TakeTurn calls
        /// Dice.InitializeThrowAways only at roll 1.
        /// </summary>
        private void KeepOrRoll(ref Boolean KeepRoll, Boolean RollAllDice, DiceObject Dice, DiagArray0To6 RollDiagnosis, ref Category BestCategoryChoice,
                                ref Diagnosis BestDiagnosisChoice, CatArraybool CategoryOpen)
        {
            try
            {
                int DemolitionDieX = 1;
                bool DemolitionSwitch = false;
                Category CatDemolitionX;
                DieValueQuantityArray0To5 DVQArray = new DieValueQuantityArray0To5();
                KeepRoll = true;
                // All five dice are marked and KeepRoll is false, so the turn continues unless it
                // is roll 3.
                if (RollAllDice == true)
                {
                    foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                    {
                        Dice.ThrowAways[(int)die] = true;
                    }
                    KeepRoll = false;
                }
                else
                {
                    switch (BestCategoryChoice)
                    {
                        case Category.Ones:
                        case Category.Twos:
                        case Category.Threes:
                        case Category.Fours:
                        case Category.Fives:
                        case Category.Sixes:
                        case Category.Yaktzee:
                            {
                                // Keeps exactly the dice showing the chosen grouping's face, which
                                // for a run is its lowest face. Example: Fives on ThreeAlike with
                                // dice 5,5,2,5,6 keeps the three 5s and throws the 2 and the 6.
                                // KeepRoll stays true only when all five dice show that face.
                                foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                {
                                    if (Dice.DieCollection[(int)die].Value != RollDiagnosis.Value[(int)BestDiagnosisChoice].Value)
                                    {
                                        Dice.ThrowAways[(int)die] = true;
                                        KeepRoll = false;
                                    }
                                    else
                                    {
                                        Dice.ThrowAways[(int)die] = false;
                                    }
                                }   // DieX
                                break;
                            }
                        case Category.ThreeOfAKind:
                        case Category.FourOfAKind:
                            {
                                /* This handles keep/roll determination */
                                if ((BestDiagnosisChoice != Diagnosis.FiveAlike && BestDiagnosisChoice != Diagnosis.FourAlike && BestDiagnosisChoice != Diagnosis.ThreeAlike) ||
                                    (BestDiagnosisChoice == Diagnosis.ThreeAlike && RollNumberX != 3 && CategoryOpen.Value[(int)Category.FourOfAKind] == true) ||
                                    CategoryOpen.Value[(int)Category.Yaktzee] == true ||
                                    (RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value != 0 && RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value < 4) ||
                                    (RollDiagnosis.Value[(int)Diagnosis.FourAlike].Value != 0 && CategoryOpen.Value[(int)Category.Yaktzee] == true))
                                {
                                    KeepRoll = false;
                                    foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                    {
                                        if (Dice.DieCollection[(int)die].Value != RollDiagnosis.Value[(int)BestDiagnosisChoice].Value)
                                        {
                                            Dice.ThrowAways[(int)die] = true;
                                            DemolitionSwitch = true;
                                        }
                                        else
                                        {
                                            Dice.ThrowAways[(int)die] = false;
                                        }
                                    }
                                    // No die was thrown, so all five match. The face's top
                                    // category is taken and the dice kept if it qualifies;
                                    // otherwise, for 1s or 2s, die five is thrown.
                                    if (KeepRoll == false && DemolitionSwitch == false)
                                    {
                                        CatDemolitionX = GetTopCategory(RollDiagnosis.Value[(int)BestDiagnosisChoice].Value);
                                        if (IsCategoryQualified(CatDemolitionX, RollDiagnosis, ScoreBoard.CurrentPlusMinus) == true)
                                        {
                                            BestCategoryChoice = CatDemolitionX;
                                            KeepRoll = true;
                                        }
                                        else if (RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value < 3)
                                        {
                                            Dice.ThrowAways[(int)DieNumber.Five] = true;
                                        }
                                    }
                                }
                                else if (BestDiagnosisChoice == Diagnosis.FourAlike || BestDiagnosisChoice == Diagnosis.FiveAlike
                                    || (CategoryOpen.Value[(int)Category.Yaktzee] == true && CategoryOpen.Value[(int)Category.FourOfAKind] == true
                                        && RollDiagnosis.Value[(int)BestDiagnosisChoice].Value <= 3) ||
                                        (BestDiagnosisChoice == Diagnosis.FiveAlike && CategoryOpen.Value[(int)Category.FourOfAKind] == true
                                        && CategoryOpen.Value[(int)Category.Yaktzee] == false && RollDiagnosis.Value[(int)BestDiagnosisChoice].Value <= 3))
                                {
                                    /* This handles the instance of having a breakdown of one number
                                     * repeatition, but not quite enough for a three keep */
                                    if (BestCategoryChoice == Category.FourOfAKind)
                                    {
                                        DemolitionDieX = 4;
                                    }
                                    else if (BestCategoryChoice == Category.ThreeOfAKind)
                                    {
                                        DemolitionDieX = 3;
                                    }
                                    // Keeps the first three matching dice for ThreeOfAKind, or
                                    // four for FourOfAKind. Extra matching dice of 1 to 3 and
                                    // other dice of 1 to 3 are thrown; other dice of 4 to 6 are
                                    // not written here. Example: FourOfAKind on 4,4,4,4,2 with
                                    // Yaktzee closed keeps the 4s, throws the 2, and KeepRoll
                                    // becomes false.
                                    foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                    {
                                        if (Dice.DieCollection[(int)die].Value == RollDiagnosis.Value[(int)BestDiagnosisChoice].Value)
                                        {
                                            if (DemolitionDieX > 0)
                                            {
                                                DemolitionDieX--;
                                                Dice.ThrowAways[(int)die] = false;
                                            }
                                            else if (Dice.DieCollection[(int)die].Value <= 3)
                                            {
                                                Dice.ThrowAways[(int)die] = true;
                                                KeepRoll = false;
                                            }
                                            else
                                            {
                                                Dice.ThrowAways[(int)die] = false;
                                            }
                                        }
                                        else if (Dice.DieCollection[(int)die].Value <= 3)
                                        {
                                            Dice.ThrowAways[(int)die] = true;
                                            KeepRoll = false;
                                        }
                                    }
                                    break;
                                }
                                else if ((BestDiagnosisChoice == Diagnosis.ThreeAlike && CategoryOpen.Value[(int)Category.Yaktzee] == false &&
                                                           CategoryOpen.Value[(int)Category.FourOfAKind] == false)
                                              || (BestDiagnosisChoice == Diagnosis.FourAlike && CategoryOpen.Value[(int)Category.Yaktzee] == false
                                              && CategoryOpen.Value[(int)Category.FourOfAKind] == true))
                                {
                                    /* This handles the instance of a four in a row with four in a row being
                                     * taken off the table. The number of dice prevents a four in a row from being
                                     * necessary with the other dice being equal to 4 or 5 or kept. */
                                    foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                    {
                                        // Third branch: dice of 1 to 3 that don't show the face
                                        // are thrown, and higher dice are left for the sum.
                                        if (Dice.DieCollection[(int)die].Value != RollDiagnosis.Value[(int)BestDiagnosisChoice].Value
                                            && Dice.DieCollection[(int)die].Value <= 3)
                                        {
                                            Dice.ThrowAways[(int)die] = true;
                                            KeepRoll = false;
                                        }
                                    }
                                    break;
                                }
                                else
                                {
                                    // Last branch: on roll 3 an unqualified target only clears
                                    // KeepRoll, and no flag is written.
                                    if (RollNumberX == 3)
                                    {
                                        if (IsCategoryQualified(BestCategoryChoice, RollDiagnosis, ScoreBoard.CurrentPlusMinus) == false)
                                        {
                                            KeepRoll = false;  // RollAgainX(ALL DICE)
                                        }
                                    }
                                }
                                break;
                            }
                        case Category.FullHouse:
                            {
                                // Already a full house or five alike. On roll 1 it may be broken
                                // to chase Yaktzee or FourOfAKind when three of a face above 1 is
                                // held and one of these holds: Flip (at or below par with that
                                // face's top category open), Yaktzee open, or FourOfAKind open
                                // with the three at 4 or more. On roll 2 only Flip with
                                // FourOfAKind open and the three at 4 or more breaks it.
                                if (RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value != 0 || (RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value != 0 && RollDiagnosis.Value[(int)Diagnosis.OnePair].Value != 0))
                                {
                                    // InsertionPoint : KeepRoll(AllDice)
                                    bool Flip = false;
                                    if (ScoreBoard.CurrentPlusMinus <= 0 && RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value != 0 &&
                                        CategoryOpen.Value[(int)GetTopCategory(RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value)] == true)
                                    { Flip = true; }
                                    switch (RollNumberX)
                                    {
                                        case 1:
                                            {
                                                if (RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value != 0 && RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value != 1)
                                                {
                                                    if (Flip == true || CategoryOpen.Value[(int)Category.Yaktzee] == true ||
                                                        (CategoryOpen.Value[(int)Category.FourOfAKind] == true && RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value >= 4)) // NearPerfectX
                                                    {
                                                        KeepRoll = false;
                                                        BestDiagnosisChoice = Diagnosis.ThreeAlike;
                                                        if (CategoryOpen.Value[(int)Category.Yaktzee] == true)
                                                        {
                                                            BestCategoryChoice = Category.Yaktzee;
                                                        }
                                                        else if (CategoryOpen.Value[(int)Category.FourOfAKind] == true)
                                                        {
                                                            BestCategoryChoice = Category.FourOfAKind;
                                                        }
                                                    }// Three and yaht and fourofa first
                                                }
                                                break;
                                            }
                                        case 2:
                                            {
                                                // On roll 2 the target stays FullHouse while the
                                                // pair is thrown.
                                                if (Flip == true && CategoryOpen.Value[(int)Category.FourOfAKind] && RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value >= 4)
                                                {
                                                    KeepRoll = false;
                                                }  // Four of a kind
                                                break;
                                            }
                                    }
                                    if (KeepRoll == false)
                                    {
                                        foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                        {
                                            if (Dice.DieCollection[(int)die].Value != RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value
                                                && Dice.DieCollection[(int)die].Value != RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value)
                                            {
                                                Dice.ThrowAways[(int)die] = true;
                                            }
                                        }
                                    }
                                }
                                else if (RollDiagnosis.Value[(int)Diagnosis.TwoPair].Value != 0 && RollDiagnosis.Value[(int)Diagnosis.OnePair].Value != 0)
                                {
                                    // Two pairs: the odd die is thrown and the turn rolls again
                                    // for a full house.
                                    foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                    {
                                        if (Dice.DieCollection[(int)die].Value != RollDiagnosis.Value[(int)Diagnosis.TwoPair].Value
                                            && Dice.DieCollection[(int)die].Value != RollDiagnosis.Value[(int)Diagnosis.OnePair].Value)
                                        {
                                            Dice.ThrowAways[(int)die] = true;
                                        }
                                    }   // DieX
                                    KeepRoll = false;
                                }
                                else if (BestDiagnosisChoice == Diagnosis.FourAlike || BestDiagnosisChoice == Diagnosis.OnePair || BestDiagnosisChoice == Diagnosis.ThreeAlike
                                    && RollDiagnosis.Value[(int)Diagnosis.OnePair].Value == 0)
                                {
                                    // && binds tighter than ||, so this branch means FourAlike, or
                                    // OnePair, or ThreeAlike with no pair. Dice off the chosen
                                    // face are thrown.
                                    foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                    {
                                        if (Dice.DieCollection[(int)die].Value != RollDiagnosis.Value[(int)BestDiagnosisChoice].Value)
                                        {
                                            Dice.ThrowAways[(int)die] = true;
                                        }
                                        KeepRoll = false;
                                    }
                                }
                                else if (RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value == 0 && RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value == 0
                                            && RollDiagnosis.Value[(int)Diagnosis.TwoPair].Value == 0 && RollDiagnosis.Value[(int)Diagnosis.OnePair].Value == 0 && RollDiagnosis.Value[(int)Diagnosis.FourAlike].Value == 0)
                                {
                                    // Nothing grouped: all five dice are thrown.
                                    foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                    {
                                        Dice.ThrowAways[(int)die] = true;
                                    }   // DieX
                                    KeepRoll = false;
                                }
                                break;
                            }
                        case Category.SmallStraight:
                        case Category.LargeStraight:
                            {
                                // Builds a wish-list of faces to keep from the run diagnosis, with
                                // 1 meaning wanted. It then keeps one die per wanted face and
                                // throws duplicates and unwanted faces. KeepRoll is true only for
                                // a made five run, or for a four run when LargeStraight is closed.
                                // Example: 2,3,4,5,5 (FourInARowOpen 2) with LargeStraight open
                                // wishes for 2 to 5, throws one 5, and sets KeepRoll false.
                                int iValue;
                                foreach (DieValue DVX in Enum.GetValues(typeof(DieValue)))
                                {
                                    DVQArray.Value[(int)DVX] = new DieQuantity();
                                    DVQArray.Value[(int)DVX].Value = 0;
                                }
                                // A five run from 1 wishes for every face, so all five dice are
                                // kept.
                                if (RollDiagnosis.Value[(int)Diagnosis.FiveInARow].Value == 1)
                                {
                                    foreach (DieValue DVX in Enum.GetValues(typeof(DieValue)))
                                    {
                                        DVQArray.Value[(int)DVX].Value = 1;
                                    }
                                    KeepRoll = true;
                                }
                                else if (RollDiagnosis.Value[(int)Diagnosis.FiveInARow].Value == 2)
                                {
                                    for (DieValue DVX = DieValue.Two; DVX <= DieValue.Six; DVX++)
                                    {
                                        DVQArray.Value[(int)DVX].Value = 1;
                                    }
                                    KeepRoll = true;
                                }
                                else if (RollDiagnosis.Value[(int)Diagnosis.FourInARowOpen].Value == 2)
                                {
                                    for (DieValue DVX = DieValue.Two; DVX <= DieValue.Five; DVX++)
                                    {
                                        DVQArray.Value[(int)DVX].Value = 1;
                                    }
                                    // A four run with LargeStraight open keeps rolling for the
                                    // missing end. With LargeStraight closed, the small straight
                                    // is already made and the turn stops.
                                    if (CategoryOpen.Value[(int)Category.LargeStraight] == true)
                                    {
                                        KeepRoll = false;
                                    }
                                    else
                                    {
                                        KeepRoll = true;
                                    }
                                }
                                else if (RollDiagnosis.Value[(int)Diagnosis.FourInARowClosed].Value == 1)
                                {
                                    for (DieValue DVX = DieValue.One; DVX <= DieValue.Four; DVX++)
                                    {
                                        DVQArray.Value[(int)DVX].Value = 1;
                                    }
                                    if (CategoryOpen.Value[(int)Category.LargeStraight] == true)
                                    {
                                        KeepRoll = false;
                                    }
                                    else
                                    {
                                        KeepRoll = true;
                                    }
                                }
                                else if (RollDiagnosis.Value[(int)Diagnosis.FourInARowClosed].Value == 3)
                                {
                                    for (DieValue DVX = DieValue.Three; DVX <= DieValue.Six; DVX++)
                                    {
                                        DVQArray.Value[(int)DVX].Value = 1;
                                    }
                                    if (CategoryOpen.Value[(int)Category.LargeStraight] == true)
                                    {
                                        KeepRoll = false;
                                    }
                                    else
                                    {
                                        KeepRoll = true;
                                    }
                                }
                                else if (RollDiagnosis.Value[(int)Diagnosis.ThreeInARowOpen].Value == 2)
                                {
                                    KeepRoll = false;
                                    for (DieValue DVX = DieValue.Two; DVX <= DieValue.Four; DVX++)
                                    {
                                        DVQArray.Value[(int)DVX].Value = 1;
                                    }
                                    // With SmallStraight closed only a five run pays, so the face
                                    // across the gap is kept as well. For 2-3-4 that is 6, leaving
                                    // 2,3,4 and 6 waiting for a 5.
                                    if (BestCategoryChoice == Category.LargeStraight && CategoryOpen.Value[(int)Category.SmallStraight] == false)
                                    {
                                        DVQArray.Value[(int)DieValue.Six].Value = 1;
                                    }
                                }
                                else if (RollDiagnosis.Value[(int)Diagnosis.ThreeInARowOpen].Value == 3)
                                {
                                    KeepRoll = false;
                                    for (DieValue DVX = DieValue.Three; DVX <= DieValue.Five; DVX++)
                                    {
                                        DVQArray.Value[(int)DVX].Value = 1;
                                    }
                                    // Same idea for 3-4-5: a 1 is kept, waiting for a 2.
                                    if (BestCategoryChoice == Category.LargeStraight && CategoryOpen.Value[(int)Category.SmallStraight] == false)
                                    {
                                        DVQArray.Value[(int)DieValue.One].Value = 1;
                                    }
                                }
                                else if (RollDiagnosis.Value[(int)Diagnosis.ThreeInARowClosed].Value == 1)
                                {
                                    KeepRoll = false;
                                    for (DieValue DVX = DieValue.One; DVX <= DieValue.Three; DVX++)
                                    {
                                        DVQArray.Value[(int)DVX].Value = 1;
                                    }
                                    // For 1-2-3 a 5 is kept, waiting for a 4.
                                    if (BestCategoryChoice == Category.LargeStraight && CategoryOpen.Value[(int)Category.SmallStraight] == false)
                                    {
                                        DVQArray.Value[(int)DieValue.Five].Value = 1;
                                    }
                                }
                                else if (RollDiagnosis.Value[(int)Diagnosis.ThreeInARowClosed].Value == 4)
                                {
                                    KeepRoll = false;
                                    for (DieValue DVX = DieValue.Four; DVX <= DieValue.Six; DVX++)
                                    {
                                        DVQArray.Value[(int)DVX].Value = 1;
                                    }
                                    if (BestCategoryChoice == Category.LargeStraight && CategoryOpen.Value[(int)Category.SmallStraight] == false)
                                    {
                                        DVQArray.Value[(int)DieValue.Three].Value = 1;
                                    }
                                }
                                else if (RollDiagnosis.Value[(int)Diagnosis.TwoInARowOpen].Value == 2)
                                {
                                    KeepRoll = false;
                                    DVQArray.Value[(int)DieValue.Two].Value = 1;
                                    DVQArray.Value[(int)DieValue.Three].Value = 1;
                                    // For 2-3 the 5 and 6 are kept, waiting for a 4.
                                    if (BestCategoryChoice == Category.LargeStraight && CategoryOpen.Value[(int)Category.SmallStraight] == false)
                                    {
                                        DVQArray.Value[(int)DieValue.Five].Value = 1;
                                        DVQArray.Value[(int)DieValue.Six].Value = 1;
                                    }
                                }
                                else if (RollDiagnosis.Value[(int)Diagnosis.TwoInARowOpen].Value == 3)
                                {
                                    KeepRoll = false;
                                    DVQArray.Value[(int)DieValue.Three].Value = 1;
                                    DVQArray.Value[(int)DieValue.Four].Value = 1;
                                    if (BestCategoryChoice == Category.LargeStraight && CategoryOpen.Value[(int)Category.SmallStraight] == false)
                                    {
                                        // Only one end is added: whichever of a 6 or a 1 the scan
                                        // meets first.
                                        foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                        {
                                            if (DVQArray.Value[(int)DieValue.One].Value == 0 && Dice.DieCollection[(int)die].Value == 6)
                                            {
                                                DVQArray.Value[(int)DieValue.Six].Value = 1;
                                            }
                                            else if (DVQArray.Value[(int)DieValue.Six].Value == 0 && Dice.DieCollection[(int)die].Value == 1)
                                            {
                                                DVQArray.Value[(int)DieValue.One].Value = 1;
                                            }
                                        }
                                    }
                                }
                                else if (RollDiagnosis.Value[(int)Diagnosis.TwoInARowOpen].Value == 4)
                                {
                                    KeepRoll = false;
                                    DVQArray.Value[(int)DieValue.Four].Value = 1;
                                    DVQArray.Value[(int)DieValue.Five].Value = 1;
                                    if (BestCategoryChoice == Category.LargeStraight && CategoryOpen.Value[(int)Category.SmallStraight] == false)
                                    {
                                        // For 4-5, a 2 is kept if present, and otherwise a 1.
                                        foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                        {
                                            if (Dice.DieCollection[(int)die].Value == 2)
                                            {
                                                DVQArray.Value[(int)DieValue.Two].Value = 1;
                                            }
                                        }
                                        foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                        {
                                            if (Dice.DieCollection[(int)die].Value == 1 && DVQArray.Value[(int)DieValue.Two].Value == 0)
                                            {
                                                DVQArray.Value[(int)DieValue.One].Value = 1;
                                            }
                                        }
                                    }
                                }
                                else if (RollDiagnosis.Value[(int)Diagnosis.TwoInARowClosed].Value == 1)
                                {
                                    KeepRoll = false;
                                    DVQArray.Value[(int)DieValue.One].Value = 1;
                                    DVQArray.Value[(int)DieValue.Two].Value = 1;
                                    // For 1-2 the 4 and 5 are kept, waiting for a 3.
                                    if (BestCategoryChoice == Category.LargeStraight && CategoryOpen.Value[(int)Category.SmallStraight] == false)
                                    {
                                        DVQArray.Value[(int)DieValue.Four].Value = 1;
                                        DVQArray.Value[(int)DieValue.Five].Value = 1;
                                    }
                                }
                                else if (RollDiagnosis.Value[(int)Diagnosis.TwoInARowClosed].Value == 5)
                                {
                                    KeepRoll = false;
                                    DVQArray.Value[(int)DieValue.Five].Value = 1;
                                    DVQArray.Value[(int)DieValue.Six].Value = 1;
                                    // For 5-6, a LargeStraight aim keeps 2 and 3, waiting for a 4.
                                    if (BestCategoryChoice == Category.LargeStraight && CategoryOpen.Value[(int)Category.SmallStraight] == false)
                                    {
                                        DVQArray.Value[(int)DieValue.Two].Value = 1;
                                        DVQArray.Value[(int)DieValue.Three].Value = 1;
                                    }
                                    else if (BestCategoryChoice == Category.SmallStraight)  // shit hits fan five unacceptable
                                    {
                                        // A SmallStraight aim on 5-6 also keeps a 3 if one is
                                        // showing.
                                        foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                        {
                                            if (Dice.DieCollection[(int)die].Value == 3)
                                            {
                                                DVQArray.Value[(int)DieValue.Three].Value = 1;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // No run at all: a LargeStraight aim with SmallStraight closed
                                    // wishes for 2 to 5; otherwise only 3 and 4 are wished for.
                                    KeepRoll = false;
                                    if (BestCategoryChoice == Category.LargeStraight && CategoryOpen.Value[(int)Category.SmallStraight] == false)
                                    {
                                        for (DieValue DVX = DieValue.Two; DVX <= DieValue.Five; DVX++)
                                        {
                                            DVQArray.Value[(int)DVX].Value = 1;
                                        }
                                    }
                                    else
                                    {
                                        DVQArray.Value[(int)DieValue.Three].Value = 1;
                                        DVQArray.Value[(int)DieValue.Four].Value = 1;
                                    }
                                }
                                // Clearing the wish after one die is kept makes any duplicate of
                                // that face a throw-away.
                                foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                {
                                    // Faces 1 to 6 index the wish-list at face − 1.
                                    iValue = Dice.DieCollection[(int)die].Value - 1;
                                    if (DVQArray.Value[iValue].Value == 0)
                                    {
                                        Dice.ThrowAways[(int)die] = true;
                                    }
                                    else if (DVQArray.Value[iValue].Value == 1)
                                    {
                                        Dice.ThrowAways[(int)die] = false;
                                        DVQArray.Value[iValue].Value = 0;
                                    }
                                }   // DieX
                                break;
                            }
                        case Category.Chance:
                            {
                                // Keeps dice of 4 or more, plus the dice of a chosen three, four
                                // or five alike, but only while ThreeOfAKind, FourOfAKind or
                                // Yaktzee is open. Otherwise every die is thrown and the turn
                                // continues.
                                foreach (DieNumber die in Enum.GetValues(typeof(DieNumber)))
                                {
                                    if ((Dice.DieCollection[(int)die].Value >= 4 || (BestDiagnosisChoice == Diagnosis.ThreeAlike &&
                                        RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value == Dice.DieCollection[(int)die].Value) || (BestDiagnosisChoice == Diagnosis.FourAlike &&
                                        RollDiagnosis.Value[(int)Diagnosis.FourAlike].Value == Dice.DieCollection[(int)die].Value) || (BestDiagnosisChoice == Diagnosis.FiveAlike &&
                                        RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value == Dice.DieCollection[(int)die].Value)) && (CategoryOpen.Value[(int)Category.ThreeOfAKind] == true || (CategoryOpen.Value[(int)Category.FourOfAKind] == true ||
                                        CategoryOpen.Value[(int)Category.Yaktzee] == true)))
                                    {
                                        Dice.ThrowAways[(int)die] = false;
                                    }
                                    else
                                    {
                                        Dice.ThrowAways[(int)die] = true;
                                        KeepRoll = false;
                                    }
                                }   // DieX
                                break;
                            }
                    }   // Case Statement
                }   // RollAll Dice Loop
                // A turn that ends here is filled with the target, though FinalizeTurn's
                // GetFinalCategoryChoice sets FinalCategoryChoice again.
                if (KeepRoll == true)
                {
                    FinalCategoryChoice = BestCategoryChoice;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Records the turn in which the category was filled and clears the category's row and
        /// column in the current compatible matrix, so GetCompatibleRating no longer counts it for
        /// any category.
        /// </summary>
        private void AfterRollUpdate(CatArray0To13 CurrentPositionRange, CatCatArraybool CurrentCompatibleRanking, Category FinalCategoryChoice, int RollTurnX)
        {
            try
            {
                CurrentPositionRange.Value[(int)FinalCategoryChoice] = new NumberOfCategories();
                CurrentPositionRange.Value[(int)FinalCategoryChoice].Value = RollTurnX;

                // Enum values are read back as ints, so each category clears both of its cross
                // entries.
                foreach (int iX in Enum.GetValues(typeof(Category)))
                {
                    CurrentCompatibleRanking.Value[(int)FinalCategoryChoice, iX] = false;
                    CurrentCompatibleRanking.Value[iX, (int)FinalCategoryChoice] = false;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Moves a weight one step toward the sign of PlusMinusFactor, but only if adding the
        /// factor keeps it within 0 to 100; a zero factor changes nothing. Example: a weight of 100
        /// with +1 would reach 101, so it stays; a weight of 0 with −1 stays too.
        /// </summary>
        private void AdjustWeightFactor(ref IntPercentile WeightingFactorX, int PlusMinusFactor)
        {
            if ((PlusMinusFactor > 0) && (WeightingFactorX.Value + PlusMinusFactor <= 100))
            {
                WeightingFactorX.Value = WeightingFactorX.Value + 1;
            }
            else if ((PlusMinusFactor < 0) && (WeightingFactorX.Value + PlusMinusFactor >= 0))
            {
                WeightingFactorX.Value = WeightingFactorX.Value - 1;
            }
        }
        /// <summary>
        /// Closes a game's learning. It counts the game, grades each category to move its bad-roll
        /// percentile, shifts the five-game PreviousTotals window and writes this game into its
        /// last row, and averages the window. Every fifth game, when the window runs more than 10
        /// under the stored average, it nudges the four weights. It ends by blending the stored
        /// averages; UpdateDatabase persists most results afterwards.
        /// </summary>
        private void AfterGameUpDate(CatArray0To50 StoredAverageScoreBoard, CatArray0To100 StoredBadRollPercentile, CatArray0To13 StoredAveragePosition, ref Int32 GamesPlayedGrandTotal,
            ref Int32 GamesPlayedSubTotal, ref Int32 FiveGameGrandTotalAvg, ref Int32 FiveGameBonusAvg, ref Int32 FiveGameOverQualifiesAvg, ref Int32 FiveGameBadCatAvg,
            ref Int32 FiveGamePositionDifferencesAvg, BonusRange StoredAverageBonus, FinalScoreRange StoredAverageGrandTotal, CatArray0To39 StoredAverageQualifies,
            CatArray0To39 CurrentQualifies, CatArray0To13 CurrentPositionRange, int PositionDifferencesSum, ScoreBoardObject ScoreBoard)
        {
            try
            {
                int BadCats = 0;
                int OverQualifies = 0;
                Int32 Sum;

                // The block counter already includes this game when the %5 checks below and in
                // UpdateDatabase run.
                GamesPlayedGrandTotal = GamesPlayedGrandTotal + 1;
                GamesPlayedSubTotal = GamesPlayedSubTotal + 1;

                foreach (Category catX in Enum.GetValues(typeof(Category)))
                {

                    switch (catX)
                    {
                        case Category.Ones:
                        case Category.Twos:
                        case Category.Threes:
                        case Category.Fours:
                        case Category.Fives:
                        case Category.Sixes:
                            {
                                // Top categories are bad below par, three of the face. Each bad
                                // category raises its percentile by one, up to 100; each good one
                                // lowers it by one, down to 0.
                                if (ScoreBoard.CategoryScore.Value[(int)catX].Value < (((int)catX + 1) * 3))
                                {
                                    if (StoredBadRollPercentile.Value[(int)catX].Value < 100)
                                    {
                                        StoredBadRollPercentile.Value[(int)catX].Value = StoredBadRollPercentile.Value[(int)catX].Value + 1;
                                    }
                                    BadCats++;
                                }
                                else if (StoredBadRollPercentile.Value[(int)catX].Value > 0)
                                {
                                    StoredBadRollPercentile.Value[(int)catX].Value = StoredBadRollPercentile.Value[(int)catX].Value - 1;
                                }
                                break;
                            }
                        case Category.ThreeOfAKind:
                        case Category.FourOfAKind:
                        case Category.Chance:
                            {
                                // Example: a stored average of 24 gives a threshold of
                                // RoundX(18.0) = 18.4 → 18.
                                if (ScoreBoard.CategoryScore.Value[(int)catX].Value < RoundX(0.75 * StoredAverageScoreBoard.Value[(int)catX].Value))
                                {
                                    if (StoredBadRollPercentile.Value[(int)catX].Value < 100)
                                    {
                                        StoredBadRollPercentile.Value[(int)catX].Value = StoredBadRollPercentile.Value[(int)catX].Value + 1;
                                    }
                                    BadCats++;
                                }
                                else if (StoredBadRollPercentile.Value[(int)catX].Value > 0)
                                {
                                    StoredBadRollPercentile.Value[(int)catX].Value = StoredBadRollPercentile.Value[(int)catX].Value - 1;
                                }
                                break;
                            }
                        case Category.FullHouse:
                        case Category.SmallStraight:
                        case Category.LargeStraight:
                        case Category.Yaktzee:
                            {
                                // Fixed-score categories are bad only at 0.
                                if (ScoreBoard.CategoryScore.Value[(int)catX].Value == 0)
                                {
                                    if (StoredBadRollPercentile.Value[(int)catX].Value < 100)
                                    {
                                        StoredBadRollPercentile.Value[(int)catX].Value = StoredBadRollPercentile.Value[(int)catX].Value + 1;
                                    }
                                    BadCats++;
                                }
                                else if (StoredBadRollPercentile.Value[(int)catX].Value > 0)
                                {
                                    StoredBadRollPercentile.Value[(int)catX].Value = StoredBadRollPercentile.Value[(int)catX].Value - 1;
                                }
                                break;
                            }
                    }
                    // More than four qualifying rolls in one game counts as over-qualified.
                    if (CurrentQualifies.Value[(int)catX].Value > 4)
                    {
                        OverQualifies++;
                    }
                    /* Additional Diagnostics added for Five Game block */
                    if (catX <= Category.Threes || catX == Category.ThreeOfAKind || catX == Category.SmallStraight || catX == Category.Chance)
                    {
                        // Only Ones, Twos, Threes, ThreeOfAKind, SmallStraight and Chance add to
                        // the lateness sum, by the turns they were filled past their stored
                        // optimal position.
                        if (CurrentPositionRange.Value[(int)catX].Value > StoredOptimalPosition.Value[(int)catX].Value)
                        {
                            PositionDifferencesSum += CurrentPositionRange.Value[(int)catX].Value - StoredOptimalPosition.Value[(int)catX].Value;
                        }
                    }
                }

                // A game without the bonus counts as one more bad category.
                if (ScoreBoard.CurrentBonus == 0)
                {
                    BadCats++;
                }
                // The window holds five rows. Rows 0 to 3 take the values of rows 1 to 4 in
                // columns 2 to 6 (grand total, over-qualifies, bad categories, position
                // differences, bonus flag), and row 4 gets this game.
                PreviousTotalsTableAdapter PreviousTotalsTableAdapterX = new PreviousTotalsTableAdapter();
                YaktzeeCompactDataSet.PreviousTotalsDataTable PreviousTotalsDataTableX = PreviousTotalsTableAdapterX.GetData();
                YaktzeeCompactDataSet.PreviousTotalsDataTable PreviousTotalsTemp = new YaktzeeCompactDataSet.PreviousTotalsDataTable();
                PreviousTotalsTableAdapterX.Fill(PreviousTotalsTemp);

                PreviousTotalsTemp.Rows[0][2] = PreviousTotalsTemp.Rows[1][2];
                PreviousTotalsTemp.Rows[0][3] = PreviousTotalsTemp.Rows[1][3];
                PreviousTotalsTemp.Rows[0][4] = PreviousTotalsTemp.Rows[1][4];
                PreviousTotalsTemp.Rows[0][5] = PreviousTotalsTemp.Rows[1][5];
                PreviousTotalsTemp.Rows[0][6] = PreviousTotalsTemp.Rows[1][6];

                PreviousTotalsTemp.Rows[1][2] = PreviousTotalsTemp.Rows[2][2];
                PreviousTotalsTemp.Rows[1][3] = PreviousTotalsTemp.Rows[2][3];
                PreviousTotalsTemp.Rows[1][4] = PreviousTotalsTemp.Rows[2][4];
                PreviousTotalsTemp.Rows[1][5] = PreviousTotalsTemp.Rows[2][5];
                PreviousTotalsTemp.Rows[1][6] = PreviousTotalsTemp.Rows[2][6];

                PreviousTotalsTemp.Rows[2][2] = PreviousTotalsTemp.Rows[3][2];
                PreviousTotalsTemp.Rows[2][3] = PreviousTotalsTemp.Rows[3][3];
                PreviousTotalsTemp.Rows[2][4] = PreviousTotalsTemp.Rows[3][4];
                PreviousTotalsTemp.Rows[2][5] = PreviousTotalsTemp.Rows[3][5];
                PreviousTotalsTemp.Rows[2][6] = PreviousTotalsTemp.Rows[3][6];

                PreviousTotalsTemp.Rows[3][2] = PreviousTotalsTemp.Rows[4][2];
                PreviousTotalsTemp.Rows[3][3] = PreviousTotalsTemp.Rows[4][3];
                PreviousTotalsTemp.Rows[3][4] = PreviousTotalsTemp.Rows[4][4];
                PreviousTotalsTemp.Rows[3][5] = PreviousTotalsTemp.Rows[4][5];
                PreviousTotalsTemp.Rows[3][6] = PreviousTotalsTemp.Rows[4][6];

                PreviousTotalsTemp.Rows[4][2] = (Int16)ScoreBoard.GrandTotal;
                PreviousTotalsTemp.Rows[4][3] = (Byte)OverQualifies;
                PreviousTotalsTemp.Rows[4][4] = (Byte)BadCats;
                PreviousTotalsTemp.Rows[4][5] = (Byte)PositionDifferencesSum;
                if (ScoreBoard.CurrentBonus > 0)
                {
                    PreviousTotalsTemp.Rows[4][6] = true;
                }
                else
                {
                    PreviousTotalsTemp.Rows[4][6] = false;
                }
                // Update writes the edited rows back. PreviousTotalsTemp stays open for the
                // averages below and is disposed after them.
                PreviousTotalsTableAdapterX.Update(PreviousTotalsTemp);
                PreviousTotalsTableAdapterX.Dispose();
                PreviousTotalsDataTableX.Dispose();

                // FiveGame Calculations
                Sum = 0;
                // Each average is the window sum over 5, rounded with RoundX. Example: totals 200,
                // 210, 190, 220 and 230 sum to 1050, giving 210 → 210.4 → 210. The bonus average
                // counts 35 per game with the bonus, so two such games give 70 / 5 = 14.
                foreach (DataRow PreviousTotalsRow in PreviousTotalsTemp)
                {
                    Sum += (Int16)PreviousTotalsRow[2];
                }
                FiveGameGrandTotalAvg = RoundX((double)Sum / 5);
                Sum = 0;
                foreach (DataRow PreviousTotalsRow in PreviousTotalsTemp)
                {
                    Sum += (Byte)PreviousTotalsRow[3];
                }
                FiveGameOverQualifiesAvg = (Byte)RoundX((double)Sum / 5);
                Sum = 0;
                foreach (DataRow PreviousTotalsRow in PreviousTotalsTemp)
                {
                    Sum += (Byte)PreviousTotalsRow[4];
                }
                FiveGameBadCatAvg = (Byte)RoundX((double)Sum / 5);
                Sum = 0;
                foreach (DataRow PreviousTotalsRow in PreviousTotalsTemp)
                {
                    Sum += (Byte)PreviousTotalsRow[5];
                }
                FiveGamePositionDifferencesAvg = (Byte)RoundX((double)Sum / 5);
                Sum = 0;
                foreach (DataRow PreviousTotalsRow in PreviousTotalsTemp)
                {
                    if ((Boolean)PreviousTotalsRow[6] == true)
                    {
                        Sum += 35;
                    }
                }
                FiveGameBonusAvg = RoundX((double)Sum / 5);
                PreviousTotalsTemp.Dispose();

                /* Weighting Factor Updates BasedX On FiveGame
                 * Only here do we learn that a high number of categories qualified is a bad thing which resulted in a low score. */
                if ((FiveGameGrandTotalAvg + 10 < StoredAverageGrandTotal.Value) && (GamesPlayedSubTotal % 5 == 0))
                {
                    // Each rule pushes every weight one step. Over-qualifying favours points and
                    // position, and many bad categories favour odds and compatibility. A window
                    // more than 20 behind favours points and position. Late positioning favours
                    // odds and position. The other side of each rule pushes the opposite way.
                    if (FiveGameOverQualifiesAvg > 4)
                    {
                        AdjustWeightFactor(ref OddsWeighting, -1);
                        AdjustWeightFactor(ref PointsWeighting, 1);
                        AdjustWeightFactor(ref CompatibleWeighting, -1);
                        AdjustWeightFactor(ref PositionWeighting, 1);
                        ExcessiveQualifies++;
                    }
                    else
                    {
                        AdjustWeightFactor(ref OddsWeighting, 1);
                        AdjustWeightFactor(ref PointsWeighting, -1);
                        AdjustWeightFactor(ref CompatibleWeighting, 1);
                        AdjustWeightFactor(ref PositionWeighting, -1);
                        NoExcessiveQualifies++;
                    }

                    if (FiveGameBadCatAvg > 2)
                    {
                        AdjustWeightFactor(ref OddsWeighting, 1);
                        AdjustWeightFactor(ref PointsWeighting, -1);
                        AdjustWeightFactor(ref CompatibleWeighting, 1);
                        AdjustWeightFactor(ref PositionWeighting, -1);
                        ExcessiveBadCategories++;
                    }
                    else
                    {
                        AdjustWeightFactor(ref OddsWeighting, -1);
                        AdjustWeightFactor(ref PointsWeighting, 1);
                        AdjustWeightFactor(ref CompatibleWeighting, -1);
                        AdjustWeightFactor(ref PositionWeighting, 1);
                        NoExcessiveBadCategories++;
                    }
                    if (FiveGameGrandTotalAvg + 20 < StoredAverageGrandTotal.Value)
                    {
                        AdjustWeightFactor(ref OddsWeighting, -1);
                        AdjustWeightFactor(ref PointsWeighting, 1);
                        AdjustWeightFactor(ref CompatibleWeighting, -1);
                        AdjustWeightFactor(ref PositionWeighting, 1);
                        ExcessiveBelowAverageScores++;
                    }
                    else
                    {
                        AdjustWeightFactor(ref OddsWeighting, 1);
                        AdjustWeightFactor(ref PointsWeighting, -1);
                        AdjustWeightFactor(ref CompatibleWeighting, 1);
                        AdjustWeightFactor(ref PositionWeighting, -1);
                        NoExcessiveBelowAverageScores++;
                    }
                    if (FiveGamePositionDifferencesAvg > 2)
                    {
                        AdjustWeightFactor(ref OddsWeighting, 1);
                        AdjustWeightFactor(ref PointsWeighting, -1);
                        AdjustWeightFactor(ref CompatibleWeighting, -1);
                        AdjustWeightFactor(ref PositionWeighting, 1);
                        ExcessiveEarlyPositioning++;
                    }
                    else
                    {
                        AdjustWeightFactor(ref OddsWeighting, -1);
                        AdjustWeightFactor(ref PointsWeighting, 1);
                        AdjustWeightFactor(ref CompatibleWeighting, 1);
                        AdjustWeightFactor(ref PositionWeighting, -1);
                        ExcessiveLatePositioning++;
                    }
                }
                // Stored averages move one fifth of the way toward the window. Example: old 220
                // and window 210 give (880 + 210) / 5 = 218 → 218.4 → 218.
                StoredAverageBonus.Value = RoundX((((double)StoredAverageBonus.Value * 4) + FiveGameBonusAvg) / 5);
                StoredAverageGrandTotal.Value = RoundX((((double)StoredAverageGrandTotal.Value * 4) + FiveGameGrandTotalAvg) / 5);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Persists learned state through the typed table adapters: good and bad counters,
        /// per-category statistics, summary values and weighting factors. Each table is filled into
        /// a fresh DataTable, edited by row and column position, and saved with Update. Category
        /// columns start at index 2, and InitializeMemory reads several tables back by row order or
        /// RowName, so the table layouts must keep matching these positions.
        /// </summary>
        private void UpdateDatabase()
        {
            try
            {
                bool RollRaise = false;
                YaktzeeCompactDataSetTableAdapters.GoodRollNumbersTableAdapter GoodRollNumbersTableAdapterX = new YaktzeeCompactDataSetTableAdapters.GoodRollNumbersTableAdapter();
                YaktzeeCompactDataSet.GoodRollNumbersDataTable GoodRollNumbersDataTableX = GoodRollNumbersTableAdapterX.GetData();
                YaktzeeCompactDataSet.GoodRollNumbersDataTable GoodRollNumbersTemp = new YaktzeeCompactDataSet.GoodRollNumbersDataTable();
                GoodRollNumbersTableAdapterX.Fill(GoodRollNumbersTemp);
                // Rows are indexed by the Diagnosis value and columns by category + 2, the layout
                // InitializeMemory reads back row by row from FiveAlike.
                foreach (Diagnosis diag in Enum.GetValues(typeof(Diagnosis)))
                {
                    foreach (Category cat in Enum.GetValues(typeof(Category)))
                    {
                        GoodRollNumbersTemp.Rows[(int)diag][(int)cat + 2] = (Int16)StoredGoodRolls.Value[(int)cat, (int)diag].Value;
                    }
                }   // DiagX
                GoodRollNumbersTableAdapterX.Update(GoodRollNumbersTemp);

                GoodRollNumbersTableAdapterX.Dispose();
                GoodRollNumbersDataTableX.Dispose();
                GoodRollNumbersTemp.Dispose();
                // BadRolls update
                BadRollNumbersTableAdapter BadRollNumbersTableAdapterX = new BadRollNumbersTableAdapter();
                YaktzeeCompactDataSet.BadRollNumbersDataTable BadRollNumbersDataTableX = BadRollNumbersTableAdapterX.GetData();
                YaktzeeCompactDataSet.BadRollNumbersDataTable BadRollNumbersTemp = new YaktzeeCompactDataSet.BadRollNumbersDataTable();
                BadRollNumbersTableAdapterX.Fill(BadRollNumbersTemp);
                foreach (Diagnosis diag in Enum.GetValues(typeof(Diagnosis)))
                {
                    foreach (Category cat in Enum.GetValues(typeof(Category)))
                    {
                        BadRollNumbersTemp.Rows[(int)diag][(int)cat + 2] = (Int16)StoredBadRolls.Value[(int)cat, (int)diag].Value;
                    }
                }   // DiagX
                BadRollNumbersTableAdapterX.Update(BadRollNumbersTemp);

                BadRollNumbersTableAdapterX.Dispose();
                BadRollNumbersDataTableX.Dispose();
                BadRollNumbersTemp.Dispose();
                // StoredCategories update
                StoredCategoriesTableAdapter StoredCategoriesTableAdapterX = new StoredCategoriesTableAdapter();
                YaktzeeCompactDataSet.StoredCategoriesDataTable StoredCategoriesDataTableX = StoredCategoriesTableAdapterX.GetData();
                YaktzeeCompactDataSet.StoredCategoriesDataTable StoredCategoriesTemp = new YaktzeeCompactDataSet.StoredCategoriesDataTable();
                StoredCategoriesTableAdapterX.Fill(StoredCategoriesTemp);
                // StoredCategories rows by position: 1 bad-roll percentile, 6 running score sum, 8
                // running qualifies sum, 5 average qualifies, 9 running position sum, 4 average
                // position. Averages divide the running sums by GamesPlayedSubTotal. Example: a
                // qualifies sum of 120 after 40 games gives 3.0 → 3.4 → 3.
                foreach (Category cat in Enum.GetValues(typeof(Category)))
                {
                    StoredCategoriesTemp.Rows[1][(int)cat + 2] = (Int16)StoredBadRollPercentile.Value[(int)cat].Value;
                    /* This updated the sum, so we can later calculate the average. */
                    StoredCategoriesTemp.Rows[6][(int)cat + 2] = (Int16)StoredCategoriesTemp.Rows[6][(int)cat + 2] + ScoreBoard.CategoryScore.Value[(int)cat].Value;
                    StoredCategoriesTemp.Rows[8][(int)cat + 2] = (Int16)StoredCategoriesTemp.Rows[8][(int)cat + 2] + (Int16)CurrentQualifies.Value[(int)cat].Value;
                    StoredAverageQualifies.Value[(int)cat].Value = RoundX((Int16)StoredCategoriesTemp.Rows[8][(int)cat + 2] / (double)GamesPlayedSubTotal);
                    StoredCategoriesTemp.Rows[5][(int)cat + 2] = (Int16)StoredAverageQualifies.Value[(int)cat].Value;
                    StoredCategoriesTemp.Rows[9][(int)cat + 2] = (Int16)StoredCategoriesTemp.Rows[9][(int)cat + 2] + (Int16)CurrentPositionRange.Value[(int)cat].Value;
                    StoredAveragePosition.Value[(int)cat].Value = RoundX((Int16)StoredCategoriesTemp.Rows[9][(int)cat + 2] / (double)GamesPlayedSubTotal);
                    StoredCategoriesTemp.Rows[4][(int)cat + 2] = (Int16)StoredAveragePosition.Value[(int)cat].Value;
                    // On games 1, 101, 201 and so on of the block, each running sum is divided by
                    // 100, with midpoints rounded away from zero. Example: 1250 becomes 13.
                    if ((GamesPlayedSubTotal - 1) % 100 == 0)
                    {
                        int iTemp = (Int16)StoredCategoriesTemp.Rows[6][(int)cat + 2];
                        int iTemp2 = (int)Math.Round((double)iTemp / 100, MidpointRounding.AwayFromZero);
                        StoredCategoriesTemp.Rows[6][(int)cat + 2] = iTemp2;
                        iTemp = (Int16)StoredCategoriesTemp.Rows[8][(int)cat + 2];
                        iTemp2 = (int)Math.Round((double)iTemp / 100, MidpointRounding.AwayFromZero);
                        StoredCategoriesTemp.Rows[8][(int)cat + 2] = iTemp2;
                        iTemp = (Int16)StoredCategoriesTemp.Rows[9][(int)cat + 2];
                        iTemp2 = (int)Math.Round((double)iTemp / 100, MidpointRounding.AwayFromZero);
                        StoredCategoriesTemp.Rows[9][(int)cat + 2] = iTemp2;
                    }
                }   // CatX
                StoredCategoriesTableAdapterX.Update(StoredCategoriesTemp);

                StoredCategoriesTableAdapterX.Dispose();
                StoredCategoriesDataTableX.Dispose();
                StoredCategoriesTemp.Dispose();
                // Update Summary StatsX
                SummaryTableAdapter SummaryTableAdapterX = new SummaryTableAdapter();
                YaktzeeCompactDataSet.SummaryDataTable SummaryDataTableX = SummaryTableAdapterX.GetData();
                YaktzeeCompactDataSet.SummaryDataTable SummaryTemp = new YaktzeeCompactDataSet.SummaryDataTable();
                SummaryTableAdapterX.Fill(SummaryTemp);
                // Summary rows by position: 0 average bonus, 1 average grand total, 2 games
                // played, 3 block game count. Column 2 is the current value and column 3 a
                // snapshot. Every fifth game, a window more than 5 under the stored grand total
                // sets RollRaise; otherwise column 2 is copied into the snapshot.
                SummaryTemp.Rows[0][2] = (Int16)StoredAverageBonus.Value;
                SummaryTemp.Rows[1][2] = (Int16)StoredAverageGrandTotal.Value;
                SummaryTemp.Rows[2][2] = (Int16)GamesPlayedGrandTotal;
                if (GamesPlayedSubTotal % 5 == 0)
                {
                    if (FiveGameGrandTotalAvg + 05 < (Int16)SummaryTemp.Rows[1][2])
                    {
                        RollRaise = true;
                    }
                    else
                    {
                        SummaryTemp.Rows[0][3] = SummaryTemp.Rows[0][2];
                        SummaryTemp.Rows[1][3] = SummaryTemp.Rows[1][2];
                        SummaryTemp.Rows[2][3] = SummaryTemp.Rows[2][2];
                        SummaryTemp.Rows[3][3] = SummaryTemp.Rows[3][2];
                    }
                }
                // The block counter is written as 1 at games 1, 101, 201 and so on, and otherwise
                // as GamesPlayedSubTotal. The in-memory counter takes this value only when
                // InitializeMemory next reads the row, so at game 101 the block starts again from
                // 1 after the next InitializeGame.
                if (((GamesPlayedSubTotal - 1) % 100) == 0)
                {
                    SummaryTemp.Rows[3][2] = (Int16)1;
                }
                else
                {
                    SummaryTemp.Rows[3][2] = (Int16)GamesPlayedSubTotal;
                }
                SummaryTableAdapterX.Update(SummaryTemp);
                SummaryTableAdapterX.Dispose();
                SummaryDataTableX.Dispose();
                SummaryTemp.Dispose();
                // Weighting Factors   FiveGameCalculations Update
                WeightingFactorTableAdapter WeightingFactorTableAdapterX = new WeightingFactorTableAdapter();
                YaktzeeCompactDataSet.WeightingFactorDataTable WeightingFactorDataTableX = WeightingFactorTableAdapterX.GetData();
                YaktzeeCompactDataSet.WeightingFactorDataTable WeightingFactorTemp = new YaktzeeCompactDataSet.WeightingFactorDataTable();
                WeightingFactorTableAdapterX.Fill(WeightingFactorTemp);
                // RollRaise copies the weight snapshot in column 3 back over the current weights
                // in column 2. The in-memory weights change only when InitializeMemory reloads
                // them.
                if (RollRaise)
                {
                    WeightingFactorTemp.Rows[0][2] = (Int16)WeightingFactorTemp.Rows[0][3];
                    WeightingFactorTemp.Rows[1][2] = (Int16)WeightingFactorTemp.Rows[1][3];
                    WeightingFactorTemp.Rows[2][2] = (Int16)WeightingFactorTemp.Rows[2][3];
                    WeightingFactorTemp.Rows[3][2] = (Int16)WeightingFactorTemp.Rows[3][3];
                }
                /* This block will now only evaluate and perform Weighting factor Updates
                * before after the first 20 games were evaluated, that is, if it makes 
                * the change for the better.  */
                else
                {
                    if (GamesPlayedSubTotal % 5 == 0)
                    {
                        // Otherwise, every fifth game, weights that drift past ±20% (odds) or ±15%
                        // (points) of the snapshot are reset to it; if not, the current weights
                        // are saved. Example: a snapshot odds weight of 50 allows 40 to 60
                        // inclusive, and a points snapshot of 40 allows 34 to 46. Position and
                        // compatibility aren't checked.
                        if ((OddsWeighting.Value > (Int16)((Int16)WeightingFactorTemp.Rows[0][3] * 1.2)) || OddsWeighting.Value < (Int16)((Int16)WeightingFactorTemp.Rows[0][3] * 0.8)
                            || PointsWeighting.Value > (Int16)((Int16)WeightingFactorTemp.Rows[1][3] * 1.15) || PointsWeighting.Value < (Int16)((Int16)WeightingFactorTemp.Rows[1][3] * 0.85))
                        {
                            WeightingFactorTemp.Rows[0][2] = (Int16)WeightingFactorTemp.Rows[0][3];
                            WeightingFactorTemp.Rows[1][2] = (Int16)WeightingFactorTemp.Rows[1][3];
                            WeightingFactorTemp.Rows[2][2] = (Int16)WeightingFactorTemp.Rows[2][3];
                            WeightingFactorTemp.Rows[3][2] = (Int16)WeightingFactorTemp.Rows[3][3];
                        }
                        else
                        {
                            WeightingFactorTemp.Rows[0][2] = (Int16)OddsWeighting.Value;
                            WeightingFactorTemp.Rows[1][2] = (Int16)PointsWeighting.Value;
                            WeightingFactorTemp.Rows[2][2] = (Int16)PositionWeighting.Value;
                            WeightingFactorTemp.Rows[3][2] = (Int16)CompatibleWeighting.Value;
                        }
                        // Every tenth game the saved weights become the new snapshot. Later drift
                        // checks and RollRaise restores measure from that point.
                        if (GamesPlayedSubTotal % 10 == 0)
                        {
                            WeightingFactorTemp.Rows[0][3] = (Int16)WeightingFactorTemp.Rows[0][2];
                            WeightingFactorTemp.Rows[1][3] = (Int16)WeightingFactorTemp.Rows[1][2];
                            WeightingFactorTemp.Rows[2][3] = (Int16)WeightingFactorTemp.Rows[2][2];
                            WeightingFactorTemp.Rows[3][3] = (Int16)WeightingFactorTemp.Rows[3][2];
                        }
                    }
                }
                WeightingFactorTableAdapterX.Update(WeightingFactorTemp);
                WeightingFactorTableAdapterX.Dispose();
                WeightingFactorDataTableX.Dispose();
                WeightingFactorTemp.Dispose();
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }    // Reset AverageScores per 100 iterations

        // Setup
        private void InitializeCategoryOpen(CatArraybool CategoryOpen)
        {
            // Opens all 13 categories for a new game. Scores and display strings are left as they
            // are until the categories are filled again.
            try
            {
                foreach (Category catX in Enum.GetValues(typeof(Category)))
                {
                    CategoryOpen.Value[(int)catX] = true;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Resets the per-game qualify counts to 0, creating the entries on first use.
        /// </summary>
        private void InitializeCurrentQualifies(CatArray0To39 CurrentQualifies)
        {
            try
            {
                foreach (Category cat in Enum.GetValues(typeof(Category)))
                {
                    if (CurrentQualifies.Value[(int)cat] == null)
                    {
                        CurrentQualifies.Value[(int)cat] = new QualifiesPerGame();
                    }
                    CurrentQualifies.Value[(int)cat].Value = 0;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Loads learned state from the database into the engine's structures. Weights and summary
        /// values are read by RowName. The odds, good and bad tables are read by row order, with
        /// the first row as FiveAlike. StoredCategories rows are read by RowName, and the
        /// compatible matrix by row order starting at Ones. It ends by copying the stored
        /// compatible matrix into the current one, which restarts per-game compatibility.
        /// </summary>
        private void InitializeMemory(IntPercentile OddsWeightingFactor, IntPercentile PointsWeightingFactor, IntPercentile PositionWeightingFactor, IntPercentile CompatibleWeightingFactor,
                                      CatDiagArray0To100 StoredOddsRanking, CatDiagArray0To100 StoredGoodRolls, CatDiagArray0To100 StoredBadRolls,
                                      CatArray0To50 StoredOptimalPoints, CatArray0To100 StoredBadRollPercentile, CatArray0To50 StoredAverageScoreBoard, BonusRange StoredAverageBonus,
                                      FinalScoreRange StoredAverageGrandTotal, CatArray0To13 StoredOptimalPosition, CatArray0To13 StoredAveragePosition, CatArray0To39 StoredAverageQualifies,
                                      CatCatArraybool StoredCompatibleRanking, CatCatArraybool CurrentCompatibleRanking,
                                      ref int GamesPlayedGrandTotal, ref int GamesPlayedSubTotal)
        {
            try
            {
                WeightingFactorTableAdapter WeightingFactorTableAdapterX = new WeightingFactorTableAdapter();
                YaktzeeCompactDataSet.WeightingFactorDataTable WeightingFactorDataTableX = WeightingFactorTableAdapterX.GetData();
                foreach (YaktzeeCompactDataSet.WeightingFactorRow WeightingFactorRowX in WeightingFactorDataTableX)
                {
                    // Rows with other names are ignored here. In StoredCategories and Summary, an
                    // unknown name throws, and the catch at the end leaves every later table
                    // unread.
                    switch (WeightingFactorRowX["RowName"].ToString())
                    {
                        case "OddsWeightingFactor": { OddsWeightingFactor.Value = (Int16)WeightingFactorRowX["RowValue"]; break; }
                        case "PointsWeightingFactor": { PointsWeightingFactor.Value = (Int16)WeightingFactorRowX["RowValue"]; break; }
                        case "PositionWeightingFactor": { PositionWeightingFactor.Value = (Int16)WeightingFactorRowX["RowValue"]; break; }
                        case "CompatibleWeightingFactor": { CompatibleWeightingFactor.Value = (Int16)WeightingFactorRowX["RowValue"]; break; }
                    }
                }
                WeightingFactorTableAdapterX.Dispose();
                WeightingFactorDataTableX.Dispose();
                /* This is the DB Retriever */
                CategoryDiagnosisTableAdapter CategoryDiagnosisTableAdapterX = new CategoryDiagnosisTableAdapter();
                YaktzeeCompactDataSet.CategoryDiagnosisDataTable CategoryDiagnosisDataTableX = CategoryDiagnosisTableAdapterX.GetData();
                // Each data row is one diagnosis, taken in enum order from FiveAlike, so the
                // table's row order must follow the Diagnosis enum. Column category + 2 holds the
                // value.
                Diagnosis diagX = Diagnosis.FiveAlike;
                foreach (YaktzeeCompactDataSet.CategoryDiagnosisRow CategoryDiagnosisRowX in CategoryDiagnosisDataTableX)
                {
                    for (Category cat = Category.Ones; cat <= Category.Chance; cat++)
                    {
                        if (StoredOddsRanking.Value[(int)cat, (int)diagX] == null)
                        {
                            StoredOddsRanking.Value[(int)cat, (int)diagX] = new IntPercentile();
                        }
                        StoredOddsRanking.Value[(int)cat, (int)diagX].Value = (Int16)CategoryDiagnosisRowX[(int)cat + 2];
                    }   // CatX
                    diagX++;
                }   // ForEachDiag
                CategoryDiagnosisTableAdapterX.Dispose();
                CategoryDiagnosisDataTableX.Dispose();
                //  GoodRollNumbers
                GoodRollNumbersTableAdapter GoodRollNumbersTableAdapterX = new GoodRollNumbersTableAdapter();
                YaktzeeCompactDataSet.GoodRollNumbersDataTable GoodRollNumbersDataTableX = GoodRollNumbersTableAdapterX.GetData();
                diagX = Diagnosis.FiveAlike;
                foreach (YaktzeeCompactDataSet.GoodRollNumbersRow GoodRollNumbersRowX in GoodRollNumbersDataTableX)
                {
                    for (Category cat = Category.Ones; cat <= Category.Chance; cat++)
                    {
                        if (StoredGoodRolls.Value[(int)cat, (int)diagX] == null)
                        {
                            StoredGoodRolls.Value[(int)cat, (int)diagX] = new IntPercentile();
                        }
                        StoredGoodRolls.Value[(int)cat, (int)diagX].Value = (Int16)GoodRollNumbersRowX[(int)cat + 2];
                    }   // CatX
                    diagX++;
                }   // Diag
                GoodRollNumbersTableAdapterX.Dispose();
                GoodRollNumbersDataTableX.Dispose();
                // BadRolls
                BadRollNumbersTableAdapter BadRollNumbersTableAdapterX = new BadRollNumbersTableAdapter();
                YaktzeeCompactDataSet.BadRollNumbersDataTable BadRollNumbersDataTableX = BadRollNumbersTableAdapterX.GetData();
                diagX = Diagnosis.FiveAlike;
                foreach (YaktzeeCompactDataSet.BadRollNumbersRow BadRollNumbersRowX in BadRollNumbersDataTableX)
                {
                    for (Category cat = Category.Ones; cat <= Category.Chance; cat++)
                    {
                        if (StoredBadRolls.Value[(int)cat, (int)diagX] == null)
                        {
                            StoredBadRolls.Value[(int)cat, (int)diagX] = new IntPercentile();
                        }
                        StoredBadRolls.Value[(int)cat, (int)diagX].Value = (Int16)BadRollNumbersRowX[(int)cat + 2];
                    }   // CatX
                    diagX++;
                }   // Diag
                BadRollNumbersTableAdapterX.Dispose();
                BadRollNumbersDataTableX.Dispose();
                // StoredCategories
                StoredCategoriesTableAdapter StoredCategoriesTableAdapterX = new StoredCategoriesTableAdapter();
                YaktzeeCompactDataSet.StoredCategoriesDataTable StoredCategoriesDataTableX = StoredCategoriesTableAdapterX.GetData();
                foreach (YaktzeeCompactDataSet.StoredCategoriesRow StoredCategoriesRowX in StoredCategoriesDataTableX)
                {
                    // Some recognised names load nothing. StoredAverageScoreBoard is filled from
                    // the StoredAvg row rather than from the row named after it.
                    switch (StoredCategoriesRowX["RowName"].ToString())
                    {
                        case "StoredOptimalPoints":
                            {
                                for (Category cat = Category.Ones; cat <= Category.Chance; cat++)
                                {
                                    if (StoredOptimalPoints.Value[(int)cat] == null)
                                    {
                                        StoredOptimalPoints.Value[(int)cat] = new ScoreRange();
                                    }
                                    StoredOptimalPoints.Value[(int)cat].Value = (Int16)StoredCategoriesRowX[(int)cat + 2];
                                }   // CatX
                                break;
                            }
                        case "StoredBadRollPercentile":
                            {
                                for (Category cat = Category.Ones; cat <= Category.Chance; cat++)
                                {
                                    if (StoredBadRollPercentile.Value[(int)cat] == null)
                                    {
                                        StoredBadRollPercentile.Value[(int)cat] = new IntPercentile();
                                    }
                                    StoredBadRollPercentile.Value[(int)cat].Value = (Int16)StoredCategoriesRowX[(int)cat + 2];
                                }   // CatX
                                break;
                            }
                        // This row holds no values the engine loads; the averages come from
                        // StoredAvg.
                        case "StoredAverageScoreBoard":
                            {
                                break;
                            }
                        case "StoredOptimalPosition":
                            {
                                for (Category cat = Category.Ones; cat <= Category.Chance; cat++)
                                {
                                    if (StoredOptimalPosition.Value[(int)cat] == null)
                                    {
                                        StoredOptimalPosition.Value[(int)cat] = new NumberOfCategories();
                                    }
                                    StoredOptimalPosition.Value[(int)cat].Value = (Int16)StoredCategoriesRowX[(int)cat + 2];
                                }   // CatX
                                break;
                            }
                        case "StoredAveragePosition":
                            {
                                for (Category cat = Category.Ones; cat <= Category.Chance; cat++)
                                {
                                    if (StoredAveragePosition.Value[(int)cat] == null)
                                    {
                                        StoredAveragePosition.Value[(int)cat] = new NumberOfCategories();
                                    }
                                    StoredAveragePosition.Value[(int)cat].Value = (Int16)StoredCategoriesRowX[(int)cat + 2];
                                }   // CatX
                                break;
                            }
                        case "StoredAverageQualifies":
                            {
                                for (Category cat = Category.Ones; cat <= Category.Chance; cat++)
                                {
                                    if (StoredAverageQualifies.Value[(int)cat] == null)
                                    {
                                        StoredAverageQualifies.Value[(int)cat] = new QualifiesPerGame();
                                    }
                                    StoredAverageQualifies.Value[(int)cat].Value = (Int16)StoredCategoriesRowX[(int)cat + 2];
                                }   // CatX
                                break;
                            }
                        case "StoredQualifiesSum":
                            {
                                // iX as updating sum here.
                                break;
                            }
                        case "StoredPositionDiffSum":
                            {
                                // As per above
                                break;
                            }
                        case "StoredSum":
                            {
                                // As per above
                                break;
                            }
                        case "StoredAvg":
                            {
                                for (Category cat = Category.Ones; cat <= Category.Chance; cat++)
                                {
                                    if (StoredAverageScoreBoard.Value[(int)cat] == null)
                                    {
                                        StoredAverageScoreBoard.Value[(int)cat] = new ScoreRange();
                                    }
                                    StoredAverageScoreBoard.Value[(int)cat].Value = (Int16)StoredCategoriesRowX[(int)cat + 2];
                                }   // CatX
                                break;
                            }
                        case "OriginalStoredSum":
                            {
                                // As per above
                                break;
                            }
                        case "OriginalStoredQualifiesSum":
                            {
                                break;
                            }
                        case "OriginalStoredPositionDiffSum":
                            {
                                break;
                            }
                        default: { throw new ApplicationException("Unable to find datarow : " + StoredCategoriesRowX["RowName"].ToString() + "."); } // Case
                    }
                }   // RowX
                StoredCategoriesTableAdapterX.Dispose();
                StoredCategoriesDataTableX.Dispose();
                // Summary
                SummaryTableAdapter SummaryTableAdapterX = new SummaryTableAdapter();
                YaktzeeCompactDataSet.SummaryDataTable SummaryDataTableX = SummaryTableAdapterX.GetData();
                foreach (YaktzeeCompactDataSet.SummaryRow SummaryRowX in SummaryDataTableX)
                {
                    switch (SummaryRowX["RowName"].ToString())
                    {
                        // The game counters come back from here, including any block counter that
                        // UpdateDatabase reset to 1.
                        case "StoredAverageBonus": { StoredAverageBonus.Value = (Int16)SummaryRowX["RowValue"]; break; }
                        case "StoredAverageGrandTotal": { StoredAverageGrandTotal.Value = (Int16)SummaryRowX["RowValue"]; break; }
                        case "GamesPlayedGrandTotal": { GamesPlayedGrandTotal = (Int16)SummaryRowX["RowValue"]; break; }
                        case "GamesPlayedSubTotal": { GamesPlayedSubTotal = (Int16)SummaryRowX["RowValue"]; break; }
                        case "AudioFeedbackOn": { break; }
                        case "TenGameAverage": { break; }
                        default: { throw new ApplicationException("Unable to find data row : " + SummaryRowX["RowName"].ToString() + "."); } // Case
                    }
                }   // RowX
                SummaryTableAdapterX.Dispose();
                SummaryDataTableX.Dispose();
                // Compatibles
                StoredCompatiblesTableAdapter StoredCompatiblesTableAdapterX = new StoredCompatiblesTableAdapter();
                YaktzeeCompactDataSet.StoredCompatiblesDataTable StoredCompatiblesDataTableX = StoredCompatiblesTableAdapterX.GetData();
                Category CatX = Category.Ones;
                // Row order maps to categories from Ones upward. Each cell must be 0 or 1;
                // anything else throws, and the rest of the matrix and the current copy stay
                // unloaded.
                foreach (YaktzeeCompactDataSet.StoredCompatiblesRow StoredCompatiblesRowX in StoredCompatiblesDataTableX)
                {
                    foreach (Category cat in Enum.GetValues(typeof(Category)))
                    {
                        if ((Int16)StoredCompatiblesRowX[(int)cat + 2] == 1)
                        {
                            StoredCompatibleRanking.Value[(int)CatX, (int)cat] = true;
                        }
                        else if ((Int16)StoredCompatiblesRowX[(int)cat + 2] == 0)
                        {
                            StoredCompatibleRanking.Value[(int)CatX, (int)cat] = false;
                        }
                        else
                        {
                            throw new Exception("Value out of range in method.");
                        }
                    }   // CatX
                    CatX++;
                }   // RowX
                StoredCompatiblesTableAdapterX.Dispose();
                StoredCompatiblesDataTableX.Dispose();
                // The current matrix restarts from the stored one at every game, because
                // AfterRollUpdate clears entries as categories fill.
                foreach (Category catX in Enum.GetValues(typeof(Category)))
                {
                    foreach (Category cat in Enum.GetValues(typeof(Category)))
                    {
                        CurrentCompatibleRanking.Value[(int)catX, (int)cat] = StoredCompatibleRanking.Value[(int)catX, (int)cat];
                    }   // Cat
                }   // CatX      
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Sets every diagnosis to 0, meaning absent, creating entries on first use. The
        /// FindAndLoad methods rely on this clean start because they write only what they find.
        /// </summary>
        private void InitializeRollDiagnosis(DiagArray0To6 RollDiagnosis)
        {
            try
            {
                foreach (Diagnosis diag in Enum.GetValues(typeof(Diagnosis)))
                {
                    if (RollDiagnosis.Value[(int)diag] == null)
                    {
                        RollDiagnosis.Value[(int)diag] = new DieValues();
                    }
                    RollDiagnosis.Value[(int)diag].Value = 0;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        // Analysis/Load Diagnostics
        private void FindAndLoadXOfAKind(DiagArray0To6 RollDiagnosis, DieValueQuantityArray0To5 DiceAccount)
        {
            // Scans counts from five down to two and faces from One upward, storing each face
            // under the matching x-alike diagnosis. Because faces rise, the first pair found is
            // the lower one and goes to OnePair; a second pair goes to TwoPair. Example: 2,2,5,5,3
            // gives OnePair 2 and TwoPair 5, and a full house 6,6,6,1,1 gives ThreeAlike 6 and
            // OnePair 1.
            try
            {
                for (byte i = 5; i >= 2; i--)
                {
                    foreach (DieValue die in Enum.GetValues(typeof(DieValue)))
                    {
                        if (DiceAccount.Value[(int)die].Value == i)
                        {
                            switch (i)
                            {
                                case 5:
                                    {
                                        RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value = (int)die + 1;
                                        break;
                                    }
                                case 4:
                                    {
                                        RollDiagnosis.Value[(int)Diagnosis.FourAlike].Value = (int)die + 1;
                                        break;
                                    }
                                case 3:
                                    {
                                        RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value = (int)die + 1;
                                        break;
                                    }
                                case 2:
                                    {
                                        if (RollDiagnosis.Value[(int)Diagnosis.OnePair].Value == 0)
                                        {
                                            RollDiagnosis.Value[(int)Diagnosis.OnePair].Value = (int)die + 1;
                                        }
                                        else if (RollDiagnosis.Value[(int)Diagnosis.OnePair].Value > (int)die + 1)
                                        {
                                            RollDiagnosis.Value[(int)Diagnosis.TwoPair].Value = RollDiagnosis.Value[(int)Diagnosis.OnePair].Value;
                                            RollDiagnosis.Value[(int)Diagnosis.OnePair].Value = (int)die + 1;
                                        }
                                        else
                                        {
                                            RollDiagnosis.Value[(int)Diagnosis.TwoPair].Value = (int)die + 1;
                                        }
                                        break;
                                    }
                            }
                        }
                    }   // die
                }   //i
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }   // Loads in array XOfAKind and XOfAKindQuantity
        /// <summary>
        /// Records at most one main run, the longest, as its lowest face, testing from five long
        /// down to two long. Runs that touch face 1 or 6 are stored as Closed and the others as
        /// Open. A few branches also note a second two-run at the other end. Examples: 1,2,3,4,5
        /// gives FiveInARow 1; 2,3,4,5,5 gives FourInARowOpen 2; 1,2,3,5,6 gives ThreeInARowClosed
        /// 1 and TwoInARowClosed 5.
        /// </summary>
        private void FindAndLoadXInARow(DiagArray0To6 RollDiagnosis, DieValueQuantityArray0To5 DiceAccount)
        {
            try
            {
                if ((DiceAccount.Value[(int)DieValue.Two].Value > 0) && (DiceAccount.Value[(int)DieValue.Three].Value > 0) && (DiceAccount.Value[(int)DieValue.Four].Value > 0) && (DiceAccount.Value[(int)DieValue.Five].Value > 0))
                {
                    // If special case all dice as needed.  Low alternative first.
                    if (DiceAccount.Value[(int)DieValue.One].Value > 0)
                    {
                        RollDiagnosis.Value[(int)Diagnosis.FiveInARow].Value = 1;
                    }
                    else if (DiceAccount.Value[(int)DieValue.Six].Value > 0)
                    {
                        RollDiagnosis.Value[(int)Diagnosis.FiveInARow].Value = 2;
                    }
                    else
                    {
                        // Without a 1 or a 6, the 2-to-5 run is recorded as an open four run.
                        RollDiagnosis.Value[(int)Diagnosis.FourInARowOpen].Value = 2;
                    }
                }
                else if ((DiceAccount.Value[(int)DieValue.One].Value > 0) && (DiceAccount.Value[(int)DieValue.Two].Value > 0) &&
                          (DiceAccount.Value[(int)DieValue.Three].Value > 0) && (DiceAccount.Value[(int)DieValue.Four].Value > 0))
                {
                    RollDiagnosis.Value[(int)Diagnosis.FourInARowClosed].Value = 1;
                }
                else if ((DiceAccount.Value[(int)DieValue.Three].Value > 0) && (DiceAccount.Value[(int)DieValue.Four].Value > 0) &&
                          (DiceAccount.Value[(int)DieValue.Five].Value > 0) && (DiceAccount.Value[(int)DieValue.Six].Value > 0))
                {
                    RollDiagnosis.Value[(int)Diagnosis.FourInARowClosed].Value = 3;
                }
                else if ((DiceAccount.Value[(int)DieValue.Two].Value > 0) && (DiceAccount.Value[(int)DieValue.Three].Value > 0) &&
                          (DiceAccount.Value[(int)DieValue.Four].Value > 0))
                {
                    RollDiagnosis.Value[(int)Diagnosis.ThreeInARowOpen].Value = 2;
                }
                else if ((DiceAccount.Value[(int)DieValue.Three].Value > 0) && (DiceAccount.Value[(int)DieValue.Four].Value > 0) && (DiceAccount.Value[(int)DieValue.Five].Value > 0))
                {
                    RollDiagnosis.Value[(int)Diagnosis.ThreeInARowOpen].Value = 3;
                }
                else if ((DiceAccount.Value[(int)DieValue.One].Value > 0) && (DiceAccount.Value[(int)DieValue.Two].Value > 0) && (DiceAccount.Value[(int)DieValue.Three].Value > 0))
                {
                    RollDiagnosis.Value[(int)Diagnosis.ThreeInARowClosed].Value = 1;
                    // A 5 and a 6 beside a 1-2-3 run are also noted as a closed two-run from 5.
                    if ((DiceAccount.Value[(int)DieValue.Five].Value > 0) && (DiceAccount.Value[(int)DieValue.Six].Value > 0))
                    {
                        RollDiagnosis.Value[(int)Diagnosis.TwoInARowClosed].Value = 5;
                    }
                }
                else if ((DiceAccount.Value[(int)DieValue.Four].Value > 0) && (DiceAccount.Value[(int)DieValue.Five].Value > 0) && (DiceAccount.Value[(int)DieValue.Six].Value > 0))
                {
                    RollDiagnosis.Value[(int)Diagnosis.ThreeInARowClosed].Value = 4;
                    if ((DiceAccount.Value[(int)DieValue.One].Value > 0) && (DiceAccount.Value[(int)DieValue.Two].Value > 0))
                    {
                        RollDiagnosis.Value[(int)Diagnosis.TwoInARowClosed].Value = 1;
                    }
                }
                else if ((DiceAccount.Value[(int)DieValue.Two].Value > 0) && (DiceAccount.Value[(int)DieValue.Three].Value > 0))
                {
                    RollDiagnosis.Value[(int)Diagnosis.TwoInARowOpen].Value = 2;
                    if ((DiceAccount.Value[(int)DieValue.Five].Value > 0) && (DiceAccount.Value[(int)DieValue.Six].Value > 0))
                    {
                        RollDiagnosis.Value[(int)Diagnosis.TwoInARowClosed].Value = 5;
                    }
                }
                else if ((DiceAccount.Value[(int)DieValue.Three].Value > 0) && (DiceAccount.Value[(int)DieValue.Four].Value > 0))
                {
                    RollDiagnosis.Value[(int)Diagnosis.TwoInARowOpen].Value = 3;
                }
                else if ((DiceAccount.Value[(int)DieValue.Four].Value > 0) && (DiceAccount.Value[(int)DieValue.Five].Value > 0))
                {
                    RollDiagnosis.Value[(int)Diagnosis.TwoInARowOpen].Value = 4;
                    if ((DiceAccount.Value[(int)DieValue.One].Value > 0) && (DiceAccount.Value[(int)DieValue.Two].Value > 0))
                    {
                        RollDiagnosis.Value[(int)Diagnosis.TwoInARowClosed].Value = 1;
                    }
                }
                else if ((DiceAccount.Value[(int)DieValue.One].Value > 0) && (DiceAccount.Value[(int)DieValue.Two].Value > 0))
                {
                    RollDiagnosis.Value[(int)Diagnosis.TwoInARowClosed].Value = 1;
                    if ((DiceAccount.Value[(int)DieValue.Five].Value > 0) && (DiceAccount.Value[(int)DieValue.Six].Value > 0))
                    {
                        // Only this branch stores the second run under TwoInARow2, because
                        // TwoInARowClosed already holds the 1-2 run.
                        RollDiagnosis.Value[(int)Diagnosis.TwoInARow2].Value = 5;
                    }
                }
                else if ((DiceAccount.Value[(int)DieValue.Five].Value > 0) && (DiceAccount.Value[(int)DieValue.Six].Value > 0))
                {
                    RollDiagnosis.Value[(int)Diagnosis.TwoInARowClosed].Value = 5;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Stores each face present once, in SingleDie1 onward in ascending order, whatever its
        /// count. Five dice show at most five faces, so the five slots always suffice. Example:
        /// 2,2,4,5,6 gives 2, 4, 5 and 6 and leaves SingleDie5 at 0.
        /// </summary>
        private void FindAndLoadSingletons(DiagArray0To6 RollDiagnosis, DieValueQuantityArray0To5 DiceAccount)
        {
            try
            {
                Diagnosis SDX = Diagnosis.SingleDie1;
                foreach (DieValue die in Enum.GetValues(typeof(DieValue)))
                {
                    if (DiceAccount.Value[(int)die].Value != 0)
                    {
                        RollDiagnosis.Value[(int)SDX].Value = (int)die + 1;
                        switch (SDX)
                        {
                            case Diagnosis.SingleDie1:
                                {
                                    SDX = Diagnosis.SingleDie2;
                                    break;
                                }
                            case Diagnosis.SingleDie2:
                                {
                                    SDX = Diagnosis.SingleDie3;
                                    break;
                                }
                            case Diagnosis.SingleDie3:
                                {
                                    SDX = Diagnosis.SingleDie4;
                                    break;
                                }
                            case Diagnosis.SingleDie4:
                                {
                                    SDX = Diagnosis.SingleDie5;
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Counts every machine roll and bumps one found-counter for the roll's strongest grouping,
        /// checked in the order five alike, four alike, three alike, five run, four run. A full
        /// house counts as a three-alike.
        /// </summary>
        private void FindGoodRolls(ref Int16 YaktzeesFound, ref Int16 FourKsFound, ref Int16 ThreeKsFound, ref Int16 LargeStraightsFound, ref Int16 SmallStraightsFound,
            ref Int16 RollCounter, DiagArray0To6 RollDiagnosis)
        {
            try
            {
                RollCounter = (Int16)(RollCounter + 1);
                if (RollDiagnosis.Value[(int)Diagnosis.FiveAlike].Value != 0)
                {
                    YaktzeesFound = (Int16)(YaktzeesFound + 1);
                }
                else if (RollDiagnosis.Value[(int)Diagnosis.FourAlike].Value != 0)
                {
                    FourKsFound = (Int16)(FourKsFound + 1);
                }
                else if (RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value != 0)
                {
                    ThreeKsFound = (Int16)(ThreeKsFound + 1);
                }
                else if (RollDiagnosis.Value[(int)Diagnosis.FiveInARow].Value != 0)
                {
                    LargeStraightsFound = (Int16)(LargeStraightsFound + 1);
                }
                else if (RollDiagnosis.Value[(int)Diagnosis.FourInARowOpen].Value != 0 || RollDiagnosis.Value[(int)Diagnosis.FourInARowClosed].Value != 0)
                {
                    SmallStraightsFound = (Int16)(SmallStraightsFound + 1);
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        // Test
        private void TestGetDecision(StringBuilder stringbuilderX, CatDiagArray0To100 RollDecision)
        {
            // Prints RollDecision with one row per category and one four-character cell per
            // diagnosis, showing 0 as -.
            try
            {
                stringbuilderX.AppendLine();

                stringbuilderX.Append("RollDecision    ");
                DiagColumnString(stringbuilderX);
                stringbuilderX.AppendLine();

                foreach (Category catX in Enum.GetValues(typeof(Category)))
                {
                    CatStringRowFormatter(stringbuilderX, catX, string.Empty);
                    foreach (Diagnosis DiagX in Enum.GetValues(typeof(Diagnosis)))
                    {
                        if (RollDecision.Value[(int)catX, (int)DiagX].Value != 0)
                        {
                            stringbuilderX.Append(StringFormatter(RollDecision.Value[(int)catX, (int)DiagX].Value.ToString()));
                        }
                        else if (RollDecision.Value[(int)catX, (int)DiagX].Value == 0)
                        {
                            stringbuilderX.Append(StringFormatter("-"));
                        }
                        else
                        {
                            throw new Exception("Program Error in public void TestDecision");
                        }
                    }
                    stringbuilderX.AppendLine();
                }
                WriteLongLine(stringbuilderX);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Reports the target. With RollAllDice it names no grouping. For FullHouse it names the
        /// two groupings held, and prints nothing when neither pattern is present.
        /// </summary>
        private void TestMakeDecision(StringBuilder stringbuilderX, Category BestCategoryChoice, Diagnosis BestDiagnosisChoice)
        {
            try
            {
                stringbuilderX.AppendLine();

                if (RollAllDice == true)
                {
                    stringbuilderX.AppendLine(" Best Category Choice is " + BestCategoryChoice.ToString() + "             Best Diagnosis Choice is none.");
                }
                else if (BestCategoryChoice == Category.FullHouse)
                {
                    if (RollDiagnosis.Value[(int)Diagnosis.ThreeAlike].Value != 0 && RollDiagnosis.Value[(int)Diagnosis.OnePair].Value != 0)
                    {
                        stringbuilderX.AppendLine(" Best Category Choice is " + BestCategoryChoice.ToString() + "             Best Diagnosis Choice is " + Diagnosis.ThreeAlike.ToString() + " and " + Diagnosis.OnePair.ToString());
                    }
                    else if (RollDiagnosis.Value[(int)Diagnosis.TwoPair].Value != 0 && RollDiagnosis.Value[(int)Diagnosis.OnePair].Value != 0)
                    {
                        stringbuilderX.AppendLine(" Best Category Choice is " + BestCategoryChoice.ToString() + "             Best Diagnosis Choice is " + Diagnosis.TwoPair.ToString() + " and " + Diagnosis.OnePair.ToString());
                    }
                }
                else
                {
                    stringbuilderX.AppendLine(" Best Category Choice is " + BestCategoryChoice.ToString() + "             Best Diagnosis Choice is " + BestDiagnosisChoice.ToString());
                }
                WriteLongLine(stringbuilderX);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Lists the face values marked as throw-aways, comma separated, then the number of keepers
        /// and throw-aways and the roll number.
        /// </summary>
        private void TestKeepOrRoll(StringBuilder stringbuilderX, Boolean KeepRoll, DiceObject Dice, int RollNumberX)
        {
            try
            {
                DieQuantity KeeperCount = new DieQuantity();
                DieQuantity ThrowAwayCount = new DieQuantity();
                KeeperCount.Value = 0;
                ThrowAwayCount.Value = 0;
                Boolean ThrowAwayNumbersExist = false;
                stringbuilderX.AppendLine();
                stringbuilderX.Append(" KeepRoll = " + KeepRoll.ToString() + "   Throw Away Die Value : ");
                foreach (DieNumber DieNumberX in Enum.GetValues(typeof(DieNumber)))
                {
                    if (Dice.ThrowAways[(int)DieNumberX] == true)
                    {
                        if (ThrowAwayNumbersExist == true)
                        {
                            stringbuilderX.Append(", ");    // AppendNo instead of PrintNo.
                        }
                        else
                        {
                            stringbuilderX.Append("  ");
                            ThrowAwayNumbersExist = true;
                        }
                        stringbuilderX.Append(Dice.DieCollection[(int)DieNumberX].Value.ToString());
                        ThrowAwayCount.Value = ThrowAwayCount.Value + 1;
                    }
                    else
                    {
                        KeeperCount.Value = KeeperCount.Value + 1;
                    }
                }   // DieNumberX
                stringbuilderX.AppendLine("   Keepers : " + KeeperCount.Value.ToString() + "   Throw Aways : " + ThrowAwayCount.Value.ToString() + "   Roll : " + RollNumberX + " ends");
                WriteLongLine(stringbuilderX);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Writes the final-choice report into the builder passed, stringbuilderY from
        /// FinalizeTurn. It gives the three category picks, then per category the open and qualify
        /// flags, decision score, difference (- at 63 and above) and score. It ends with the
        /// scoreboard layout, with subtotals after Sixes and after Chance.
        /// </summary>
        private void TestLoadIntoCategory(StringBuilder stringbuilderX, CatArraybool CategoryQualify, CatArraybyte DecisionScoreBoard,
            CatArraybyte DifferenceFromAverage, Category BestCategoryChoice, Category LeastHurtfulCategory, Category FinalCategoryChoice,
            Boolean AllTopCategoriesFilled, ScoreBoardObject ScoreBoard)
        {
            try
            {
                stringbuilderX.AppendLine();
                stringbuilderX.AppendLine(" BestCatChoice = " + BestCategoryChoice.ToString() + "    LeastHurtfulCat = " + LeastHurtfulCategory.ToString() + "    FinalCatChoice = " + FinalCategoryChoice.ToString());
                WriteLongLine(stringbuilderX);
                stringbuilderX.AppendLine();
                stringbuilderX.AppendLine("             CategoryOpen     CategoryQualify     DecisionBoard     DiffFromAvg     ScoreBoard");
                stringbuilderX.AppendLine();
                foreach (Category CategoryX in Enum.GetValues(typeof(Category)))
                {
                    CatStringRowFormatter(stringbuilderX, CategoryX, "");
                    /* Typically we are testing interior elements that remain ZX here but outer elements may need to 
                     * be tested, for example an empty decision scoreboard */
                    stringbuilderX.Append("   " + StringFormatter(ScoreBoard.CategoryOpen.Value[(int)CategoryX].ToString()));
                    // Pads True with one space so it lines up with the five-letter False.
                    if (ScoreBoard.CategoryOpen.Value[(int)CategoryX] == true) { stringbuilderX.Append(" "); }
                    stringbuilderX.Append("               " + StringFormatter(CategoryQualify.Value[(int)CategoryX].ToString()));
                    if (CategoryQualify.Value[(int)CategoryX] == true) { stringbuilderX.Append(" "); }
                    stringbuilderX.Append("            " + StringFormatter(DecisionScoreBoard.Value[(int)CategoryX].ToString()));
                    /* Follow up - Typically a -0 diagnosis indicates an intermediate testpoint.  01 Diagnosis
                     * is an intermediate value.  This time eliminated 'OpenTop values which are specific cost and 
                     * not really relevant.*/
                    if (DifferenceFromAverage.Value[(int)CategoryX] < 63)
                    {
                        stringbuilderX.Append("             " + StringFormatter(DifferenceFromAverage.Value[(int)CategoryX].ToString()));
                    }
                    else
                    {
                        stringbuilderX.Append("             " + StringFormatter("-"));
                    }

                    if (ScoreBoard.CategoryOpen.Value[(int)CategoryX] == true)
                    {
                        stringbuilderX.Append("           " + StringFormatter("-"));
                    }
                    else
                    {
                        stringbuilderX.Append("            " + StringFormatter(ScoreBoard.CategoryScore.Value[(int)CategoryX].Value.ToString()));
                    }
                    stringbuilderX.AppendLine();
                }   // CategoryX
                stringbuilderX.AppendLine();
                WriteLongLine(stringbuilderX);
                stringbuilderX.AppendLine();
                /* Testing in format of how ScoreBoard Looks */
                foreach (Category CategoryX in Enum.GetValues(typeof(Category)))
                {
                    CatStringRowFormatter(stringbuilderX, CategoryX, "   ");
                    if (ScoreBoard.CategoryOpen.Value[(int)CategoryX] == true)
                    {
                        stringbuilderX.AppendLine(StringFormatter("-"));
                    }
                    else
                    {
                        stringbuilderX.AppendLine(StringFormatter(ScoreBoard.CategoryScore.Value[(int)CategoryX].Value.ToString()));
                    }
                    if (CategoryX == Category.Sixes)
                    {
                        stringbuilderX.AppendLine();
                        stringbuilderX.AppendLine(" TopSubTotal     " + StringFormatter(ScoreBoard.TopSubTotal.ToString()));
                        stringbuilderX.AppendLine(" Bonus           " + StringFormatter(ScoreBoard.CurrentBonus.ToString()));
                        stringbuilderX.AppendLine(" TopGrandTotal   " + StringFormatter(ScoreBoard.TopGrandTotal.ToString()));
                        stringbuilderX.AppendLine();
                    }
                    else if (CategoryX == Category.Chance)
                    {
                        stringbuilderX.AppendLine();
                        stringbuilderX.AppendLine(" BottomSubTotal  " + StringFormatter(ScoreBoard.BottomSubTotal.ToString()));
                        stringbuilderX.AppendLine(" TopGrandTotal   " + StringFormatter(ScoreBoard.TopGrandTotal.ToString()));
                        stringbuilderX.AppendLine(" GrandTotal      " + StringFormatter(ScoreBoard.GrandTotal.ToString()));
                    }
                }   // CategoryX
                WriteLongLine(stringbuilderY);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Prints the current and stored compatible matrices with the second index as the row, then
        /// the turn recorded for the category just filled.
        /// </summary>
        private void TestAfterRollUpdate(StringBuilder stringbuilderX, CatArray0To13 CurrentPositionRange, CatCatArraybool CurrentCompatibleRanking, CatCatArraybool StoredCompatibleRanking, Category FinalCategoryChoice)
        {
            try
            {
                stringbuilderX.AppendLine();
                stringbuilderX.Append("Updated Compatibles  ");
                CatColumnString(stringbuilderX);
                stringbuilderX.AppendLine();

                foreach (Category CatX1 in Enum.GetValues(typeof(Category)))
                {
                    CatStringRowFormatter(stringbuilderX, CatX1, "       ");
                    foreach (Category CatX2 in Enum.GetValues(typeof(Category)))
                    {
                        if (CurrentCompatibleRanking.Value[(int)CatX2, (int)CatX1] == true)
                        {
                            stringbuilderX.Append(StringFormatter("1") + "  ");
                        }
                        else
                        {
                            stringbuilderX.Append(StringFormatter("-") + "  ");
                        }
                    }
                    stringbuilderX.AppendLine();
                }   // CatX1                
                stringbuilderX.AppendLine();
                WriteLongLine(stringbuilderX);
                stringbuilderX.AppendLine();
                stringbuilderX.Append(" Stored Compatibles  ");
                CatColumnString(stringbuilderX);
                stringbuilderX.AppendLine();

                foreach (Category catX1 in Enum.GetValues(typeof(Category)))
                {
                    CatStringRowFormatter(stringbuilderX, catX1, "      ");
                    foreach (Category catX2 in Enum.GetValues(typeof(Category)))
                    {
                        if (StoredCompatibleRanking.Value[(int)catX2, (int)catX1] == true)
                        {
                            stringbuilderX.Append(StringFormatter("1") + "  ");
                        }
                        else
                        {
                            stringbuilderX.Append(StringFormatter("-") + "  ");
                        }
                    }
                    stringbuilderX.AppendLine();
                }   // CatX1                
                stringbuilderX.AppendLine();
                WriteLongLine(stringbuilderX);
                stringbuilderX.AppendLine();
                stringbuilderX.AppendLine(" Current position for " + FinalCategoryChoice.ToString() + " is " + CurrentPositionRange.Value[(int)FinalCategoryChoice].Value.ToString());
                WriteLongLine(stringbuilderX);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Prints the scoreboard totals at game end, before the learning steps in FinalizeGame.
        /// </summary>
        private void TestCalculateGameStats(StringBuilder stringbuilderX, ScoreBoardObject ScoreBoard, Boolean AllTopCategoriesFilled)
        {
            try
            {
                stringbuilderX.AppendLine();
                stringbuilderX.AppendLine(" All Top Categories Filled " + AllTopCategoriesFilled);
                stringbuilderX.AppendLine(" Top Sub Total " + ScoreBoard.TopSubTotal.ToString());
                stringbuilderX.AppendLine(" Current Bonus " + ScoreBoard.CurrentBonus.ToString());
                stringbuilderX.AppendLine(" Top Grand Total " + ScoreBoard.TopGrandTotal.ToString());
                stringbuilderX.AppendLine(" Bottom Sub Total " + ScoreBoard.BottomSubTotal.ToString());
                stringbuilderX.AppendLine(" Grand Total " + ScoreBoard.GrandTotal.ToString());
                WriteLongLine(stringbuilderX);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Builds the short per-game summary that FinalizeGame appends to AllGamesFile.
        /// </summary>
        private void TestAllGameStats(StringBuilder stringbuilderX, int GrandTotal, int Bonus,
            FinalScoreRange StoredAverageGrandTotal, BonusRange StoredAverageBonus, Int32 GamesPlayedGrandTotal, Int32 GamesPlayedSubTotal, Int32 AutomatedGamesToPlay)
        {
            try
            {
                stringbuilderX.AppendLine();
                stringbuilderX.AppendLine(" Current GrandTotal " + GrandTotal.ToString());
                stringbuilderX.AppendLine(" Current Bonus " + Bonus.ToString());
                stringbuilderX.AppendLine(" Current StoredAverageGrandTotal " + StoredAverageGrandTotal.Value.ToString());
                stringbuilderX.AppendLine(" Current StoredAverageBonus " + StoredAverageBonus.Value.ToString());
                stringbuilderX.AppendLine(" Current GamesPlayedGrandTotal " + GamesPlayedGrandTotal.ToString());
                stringbuilderX.AppendLine(" Current GamesPlayedSubTotal " + GamesPlayedSubTotal.ToString());
                stringbuilderX.AppendLine(" " + AutomatedGamesToPlay.ToString() + " Games Played");
                WriteLongLine(stringbuilderX);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Public report of the AfterGameUpDate rule tallies and the FindGoodRolls counters. Each
        /// entry ends with an extra CRLF, giving blank lines between entries.
        /// </summary>
        public void TestLearningModeSummary(StringBuilder stringbuilderX)
        {
            try
            {
                stringbuilderX.AppendLine();
                stringbuilderX.AppendLine("Learning mode complete.\r\n\r\n");
                stringbuilderX.AppendLine("Diagnosis of Below Average 'Five Game Average' Scores : \r\n\r\n");
                stringbuilderX.AppendLine("ExcessiveQualifies = " + ExcessiveQualifies.ToString() + "\r\n");
                stringbuilderX.AppendLine("NoExcessiveQualifies = " + NoExcessiveQualifies.ToString() + "\r\n");
                stringbuilderX.AppendLine("ExcessiveBadCategories  = " + ExcessiveBadCategories.ToString() + "\r\n");
                stringbuilderX.AppendLine("NoExcessiveBadCategories  = " + NoExcessiveBadCategories.ToString() + "\r\n");
                stringbuilderX.AppendLine("ExcessiveBelowAverageScores  = " + ExcessiveBelowAverageScores.ToString() + "\r\n");
                stringbuilderX.AppendLine("NoExcessiveBelowAverageScores = " + NoExcessiveBelowAverageScores.ToString() + "\r\n");
                stringbuilderX.AppendLine("ExcessiveEarlyPositioning = " + ExcessiveEarlyPositioning.ToString() + "\r\n");
                stringbuilderX.AppendLine("ExcessiveLatePositioning  = " + ExcessiveLatePositioning.ToString() + "\r\n");
                stringbuilderX.AppendLine("YahtzeesFound = " + YaktzeesFound.ToString() + "\r\n");
                stringbuilderX.AppendLine("FourKsFound = " + FourKsFound.ToString() + "\r\n");
                stringbuilderX.AppendLine("ThreeKsFound = " + ThreeKsFound.ToString() + "\r\n");
                stringbuilderX.AppendLine("LargeStraightsFound = " + LargeStraightsFound.ToString() + "\r\n");
                stringbuilderX.AppendLine("SmallStraightsFound = " + SmallStraightsFound.ToString() + "\r\n");
                stringbuilderX.AppendLine("RollCounter = " + RollCounter.ToString());
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Prints each diagnosis's stored face, or - when absent, in enum order under
        /// DiagColumnString's header.
        /// </summary>
        private void TestRollDiagnosis(StringBuilder stringbuilderX, DiagArray0To6 RollDiagnosis)
        {
            try
            {
                stringbuilderX.AppendLine();
                stringbuilderX.Append(" Roll Diagnosis ");
                DiagColumnString(stringbuilderX);
                stringbuilderX.AppendLine();
                stringbuilderX.Append("              ");
                foreach (int DiagX in Enum.GetValues(typeof(Diagnosis)))
                {
                    if (RollDiagnosis.Value[DiagX].Value != 0)
                    {
                        stringbuilderX.Append(StringFormatter(RollDiagnosis.Value[DiagX].Value.ToString()));
                    }
                    else
                    {
                        stringbuilderX.Append(StringFormatter("-"));
                    }

                }   // i
                stringbuilderX.AppendLine();
                WriteLongLine(stringbuilderX);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        /// <summary>
        /// Prints the points, position and compatibility ratings per category. A position rating of
        /// 0 prints as -.
        /// </summary>
        private void TestPointsPositionCompatiblesRatings(StringBuilder stringbuilderX, CatArray0To100 BestPointsRanking, CatArray0To100 BestPositionRanking, CatArray0To100 BestCompatibleRanking)
        {
            try
            {
                stringbuilderX.AppendLine();
                stringbuilderX.AppendLine(" Ratings      Points   Position  Compatibles");
                stringbuilderX.AppendLine();
                foreach (Category catX in Enum.GetValues(typeof(Category)))
                {
                    CatStringRowFormatter(stringbuilderX, catX, "");
                    stringbuilderX.Append(StringFormatter(BestPointsRanking.Value[(int)catX].Value.ToString()));
                    stringbuilderX.Append("      ");
                    if (BestPositionRanking.Value[(int)catX].Value != 0)
                    {
                        stringbuilderX.Append(StringFormatter(BestPositionRanking.Value[(int)catX].Value.ToString()));
                        stringbuilderX.Append("       ");
                    }
                    else
                    {
                        stringbuilderX.Append("        ");
                        stringbuilderX.Append(StringFormatter("    -"));
                    }
                    stringbuilderX.AppendLine(StringFormatter(BestCompatibleRanking.Value[(int)catX].Value.ToString()));
                }   // iX
                WriteLongLine(stringbuilderX);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        #region Cross Thread Databinding
        private void ClearDataFile(String TextFileX)
        {
            // This method clears the text file inputted to it.
            try
            {

                // FileMode.Create truncates an existing file or creates a new one; the writer then
                // leaves just one line break in it.
                FileStream fileX = new FileStream(TextFileX, FileMode.Create, FileAccess.Write);
                StreamWriter streamwriterX = new StreamWriter(fileX);
                streamwriterX.WriteLine();
                streamwriterX.Close();
                streamwriterX.Dispose();
                fileX.Close();
                fileX.Dispose();
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        public void WriteDataFile(String TextFileX, StringBuilder stringbuilderX, bool ClearString, bool ClearDataFile)
        {
            // This method writes out a data file and contains an optional path variable as well as a RefX stringbuilderX.
            try
            {
                // When ClearDataFile is true the file is overwritten; when false it is appended
                // to. The builder's text is written with a line break, then emptied if ClearString
                // is set and it holds more than one character. Example: TakeTurn's (false, true)
                // rewrites the turn file and keeps the text, while FinalizeTurn's (true, false)
                // appends to the game file and empties the builder.
                FileStream fileX;
                if (ClearDataFile == true)
                {
                    fileX = new FileStream(TextFileX, FileMode.Create, FileAccess.Write);
                }
                else
                {
                    fileX = new FileStream(TextFileX, FileMode.Append, FileAccess.Write);
                }
                StreamWriter streamwriterX = new StreamWriter(fileX);
                streamwriterX.WriteLine(stringbuilderX.ToString());
                if (stringbuilderX.Length > 1)
                {
                    if (ClearString == true)
                    {
                        stringbuilderX.Length = 0;
                    }
                }
                // Closing the writer flushes the text before the stream is released.
                streamwriterX.Close();
                streamwriterX.Dispose();
                fileX.Close();
                fileX.Dispose();
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        #endregion

        // Operational methods
        public void InitializeGame(Boolean AutoMode)
        {
            try
            {
                // Resets the turn and roll counters, and for the machine players also the logs
                // and report files, then loads stored memory. InitializeMemory must run after
                // InitializeCategoryOpen and InitializeCurrentQualifies have reset the per-game
                // state.
                AllCategoriesFilled = false;
                RollTurnX = 1;
                RollNumberX = 1;
                if (PlayerTypeX != PlayerType.Human)
                {
                    // AdjustmentTime is cleared only here, so StoredOddsUpdater resumes counting
                    // at every new machine game.
                    KeepRoll = false;
                    AdjustmentTime = false;
                    ClearDataFile(Settings.Default.CurrentGameFile);
                    ClearDataFile(Settings.Default.CurrentTurnFile);
                    ClearDataFile(Settings.Default.LearnedMemoryFile);
                    ClearDataFile(Settings.Default.PermanentMemoryFile);
                    stringbuilderX.AppendLine();
                    stringbuilderX.AppendLine("InitializeGame.  PlayerType : " + PlayerTypeX.ToString() + "   " + DateTime.Now.ToString());
                    WriteLongLine(stringbuilderX);
                    CurrentUpdate = string.Empty;
                    // && binds tighter than ||, so the random-die tests run on the first auto-mode
                    // game of this engine, or on every game for PlayerType.Computer. Done is set
                    // either way. AllGamesFile is truncated only when this block runs, so
                    // otherwise it keeps collecting later games.
                    if (AutoMode == true && Done == false || PlayerTypeX == PlayerType.Computer)
                    {
                        Done = true;
                        ClearDataFile(Settings.Default.AllGamesFile);
                        WriteDataFile(Settings.Default.AllGamesFile, stringbuilderX, false, false);
                        stringbuilderZ.Length = 0;
                        // The tests use TempDice so the game dice stay untouched. Their text in
                        // stringbuilderZ goes to AllGamesFile now and is reused in the reports
                        // below.
                        TestRandomDie(stringbuilderZ, TempDice, RandomType.MSNetFramework);
                        TestRandomDie(stringbuilderZ, TempDice, RandomType.R250_521);
                        TestRandomDie(stringbuilderZ, TempDice, RandomType.Mersenne_Twister);
                        WriteDataFile(Settings.Default.AllGamesFile, stringbuilderZ, false, false);
                    }
                }   // Auto Mode
                InitializeCategoryOpen(ScoreBoard.CategoryOpen);
                InitializeCurrentQualifies(CurrentQualifies);
                // InitializeMemory also reloads the game counters and the four weights, so any
                // in-memory weight changes that UpdateDatabase didn't write are replaced.
                InitializeMemory(OddsWeighting, PointsWeighting, PositionWeighting, CompatibleWeighting, StoredOddsRanking, StoredGoodRolls, StoredBadRolls,
                                 StoredOptimalPoints, StoredBadRollPercentile, StoredAverageScoreBoard, StoredAverageBonus, StoredAverageGrandTotal,
                                 StoredOptimalPosition, StoredAveragePosition, StoredAverageQualifies, StoredCompatibleRanking, CurrentCompatibleRanking,
                                ref GamesPlayedGrandTotal, ref GamesPlayedSubTotal);
                // The memory dump goes to LearnedUpdate and is appended to the just-cleared
                // PermanentMemoryFile, emptying stringbuilderX. The random-die text is then
                // appended to CurrentGameFile.
                if (PlayerTypeX != PlayerType.Human)
                {
                    stringbuilderX.Append(stringbuilderZ.ToString());
                    TestGameStats(stringbuilderX, OddsWeighting, PointsWeighting, PositionWeighting, CompatibleWeighting, StoredOddsRanking, StoredOptimalPoints,
                                  StoredBadRollPercentile, StoredAverageScoreBoard, StoredAverageBonus, StoredAverageGrandTotal, StoredOptimalPosition,
                                  StoredAveragePosition, StoredAverageQualifies, StoredCompatibleRanking, CurrentCompatibleRanking, ScoreBoard, GamesPlayedGrandTotal, GamesPlayedSubTotal);
                    LearnedUpdate = stringbuilderX.ToString();
                    WriteDataFile(Settings.Default.PermanentMemoryFile, stringbuilderX, true, false);
                    WriteDataFile(Settings.Default.CurrentGameFile, stringbuilderZ, false, false);
                }   // Computer Check
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }    // Sets parameters to the newly formed class after acquiring memory and choosing/setting a player.
        /// <summary>
        /// One roll. For the machine players the engine diagnoses, rates, decides and marks
        /// keepers, while a Human player's roll is only diagnosed. The steps below depend on one
        /// another in this order: the diagnosis before every rating, GetBestOddsRating before
        /// VariableOddsRating, GetAllStoredPoints before both points ratings, PlusMinusFactor
        /// before VariablePointsRating, and all ratings before GetDecisionInfo and MakeDecision.
        /// </summary>
        public void TakeTurn()
        {
            /* This method has a lot of purpose.  Initial calculations of dice accounting and
             * stored oddsify values occur here.  These look up tables for the values obtained through
             * the roll perform a positional/weighting analysis and record decisions based upon 
             * those analysis and make a decision, evaluate as keepers or throwaways.   Lastly, a good or bad events are recorded
             * by the number of good rolls obtained under the roll situation. */
            try
            {
                // Roll 1 resets the throw-away flags and starts the turn log. Later rolls keep the
                // flags KeepOrRoll set before RollDice is called.
                if (RollNumberX == 1)
                {
                    Dice.InitializeThrowAways();
                    CurrentUpdate = string.Empty;
                    stringbuilderX.AppendLine();
                    stringbuilderX.AppendLine("TakeTurn.  PlayerType : " + PlayerTypeX.ToString() + "   " + DateTime.Now.ToString());
                    WriteLongLine(stringbuilderX);
                }
                if (PlayerTypeX == PlayerType.ComputerAutoMode)
                {
                    Dice.RollDice(false, false, RandomType.None);
                }
                else if (PlayerTypeX == PlayerType.Computer)
                {
                    Dice.RollDice(true, true, RandomType.None);
                }
                else
                {
                    Dice.RollDice(true, true, RandomType.None);
                }
                if (PlayerTypeX != PlayerType.Human)
                {
                    TestDiceAccount(stringbuilderX, Dice, RollTurnX, RollNumberX);
                    // Machine players rebuild the diagnosis from Dice.Account in three passes:
                    // x-alike, runs, then singletons.
                    InitializeRollDiagnosis(RollDiagnosis);
                    FindAndLoadXOfAKind(RollDiagnosis, Dice.Account);
                    FindAndLoadXInARow(RollDiagnosis, Dice.Account);
                    FindAndLoadSingletons(RollDiagnosis, Dice.Account);
                    FindGoodRolls(ref YaktzeesFound, ref FourKsFound, ref ThreeKsFound, ref LargeStraightsFound, ref SmallStraightsFound, ref RollCounter, RollDiagnosis);
                    TestRollDiagnosis(stringbuilderX, RollDiagnosis);
                    GetBestOddsRating(BestOddsRanking, StoredOddsRanking, RollDiagnosis);
                    VariableOddsRating(BestOddsRanking, RollDiagnosis, RollNumberX);
                    /* Must show clean here, although there are some false parameters added to the mix to preserve effect. */
                    GetAllStoredPoints(AllPoints, StoredOptimalPoints, 35);
                    GetPointsRating(BestPointsRanking, StoredOptimalPoints);
                    PlusMinusFactor(ref PlusMinus, ref OpenCategoryFactor, ref OpenTopCategories, ScoreBoard);
                    VariablePointsRating(BestPointsRanking, RollDiagnosis, AllPoints, Dice, RollNumberX, PlusMinus, OpenTopCategories);
                    GetPositionRating(BestPositionRanking, StoredOptimalPosition, RollTurnX);
                    GetCompatibleRating(BestCompatibleRanking, CurrentCompatibleRanking, ScoreBoard.CategoryOpen);
                    TestPointsPositionCompatiblesRatings(stringbuilderX, BestPointsRanking, BestPositionRanking, BestCompatibleRanking);
                    GetDecisionInfo(ref RollDecision, RollDiagnosis, BestOddsRanking, BestPointsRanking, BestPositionRanking, BestCompatibleRanking,
                                            OddsWeighting, PointsWeighting, PositionWeighting, CompatibleWeighting, ScoreBoard.CategoryOpen, RollNumberX);
                    TestGetDecision(stringbuilderX, RollDecision);
                    MakeDecision(ref BestCategoryChoice, ref BestDiagnosisChoice, RollDiagnosis, RollDecision, ref RollAllDice, RollNumberX, ScoreBoard.CategoryOpen);
                    TestMakeDecision(stringbuilderX, BestCategoryChoice, BestDiagnosisChoice);
                    // KeepOrRoll may retarget BestCategoryChoice before StoredOddsUpdater captures
                    // it on roll 1.
                    KeepOrRoll(ref KeepRoll, RollAllDice, Dice, RollDiagnosis, ref BestCategoryChoice, ref BestDiagnosisChoice, ScoreBoard.CategoryOpen);
                    // Qualify counts are gathered on every roll, not just the last, so a category
                    // can collect up to 39 in a game of 13 turns with three rolls each.
                    AdjustCurrentQualifies(ref CurrentQualifies, RollDiagnosis, ScoreBoard.CurrentPlusMinus);
                    StoredOddsUpdater(ref FirstRollBestCat, ref FirstRollBestDiag, StoredGoodRolls, StoredBadRolls, ref AdjustmentTime, RollDiagnosis, Dice, RollNumberX);
                    TestKeepOrRoll(stringbuilderX, KeepRoll, Dice, RollNumberX);
                    /* This is to ensure that the last updated hasn't been retained as
                    * random latency and refresh might continue to send out info 
                    * after the final roll number of a turn increases by one. */
                    if (Dice.VideosEnabled != true)
                    {
                        CurrentUpdate = stringbuilderX.ToString();
                        WriteDataFile(Settings.Default.CurrentTurnFile, stringbuilderX, false, true);
                    }
                }
                else
                {
                    /* Simple variable Accounting for ComputerBet setup */
                    InitializeRollDiagnosis(RollDiagnosis);
                    // A Human player still needs a current diagnosis, because FinalizeTurn's
                    // GetQualifyInfo reads it.
                    FindAndLoadXOfAKind(RollDiagnosis, Dice.Account);
                    FindAndLoadXInARow(RollDiagnosis, Dice.Account);
                    FindAndLoadSingletons(RollDiagnosis, Dice.Account);
                }   // Completer Logic Gate
                /* If not the last roll, roll number increments, this is outside of the actual move. */
                if (RollNumberX < 3 && Dice.VideosEnabled != true && PlayerTypeX != PlayerType.ComputerAutoMode)
                {
                    // Auto mode is excluded because AutomatedGame advances RollNumberX itself.
                    // With Dice.VideosEnabled set, the roll number isn't advanced here either.
                    RollNumberX = RollNumberX + 1;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }    // Accounting and decision making method type
        /// <summary>
        /// Closes the turn by choosing and filling a category. For a Human player it either fills
        /// or, on Undo, reopens FinalCategoryChoice as the player chose it, without choosing a new
        /// one.
        /// </summary>
        public void FinalizeTurn(Boolean Undo)
        {
            // This method mainly operates on the roll count.  One calculation could use a single number simultaneously in two categories and that is determined here.
            try
            {
                if (PlayerTypeX != PlayerType.Human)
                {
                    // Gives GetQualifyInfo fresh PlusMinus and OpenTopCategories from the
                    // scoreboard as it stands at the end of the turn.
                    PlusMinusFactor(ref PlusMinus, ref OpenCategoryFactor, ref OpenTopCategories, ScoreBoard);
                    GetQualifyInfo(Dice, RollDiagnosis, ref CategoryQualify, ref DecisionScoreBoard, ref DifferenceFromAverage,
                                   StoredAverageScoreBoard, ref ScoreBoard.CategoryOpen, PlusMinus, OpenTopCategories);
                    /* This must be attained in room for 'undo' steps since decision and loadintocategory may involve duplicated effort in playa mode. */
                    GetLeastHurtfulCategory(ref LeastHurtfulCategory, BestCategoryChoice, ScoreBoard.CategoryOpen, DecisionScoreBoard);
                    // Order matters. GetQualifyInfo fills DifferenceFromAverage and
                    // CategoryQualify, GetLeastHurtfulCategory reads the differences,
                    // GetFinalCategoryChoice needs both picks, and LoadintoCategory scores with
                    // the qualify flags.
                    GetFinalCategoryChoice(ref FinalCategoryChoice, LeastHurtfulCategory, BestCategoryChoice, ScoreBoard.CategoryOpen, CategoryQualify,
                        DifferenceFromAverage, KeepRoll);
                    LoadintoCategory(ref ScoreBoard, Dice, CategoryQualify, FinalCategoryChoice);
                    TestLoadIntoCategory(stringbuilderY, CategoryQualify, DecisionScoreBoard, DifferenceFromAverage, BestCategoryChoice,
                                         LeastHurtfulCategory, FinalCategoryChoice, AllTopCategoriesFilled, ScoreBoard);
                    // stringbuilderY holds only this fill's report. It is appended to the turn
                    // text, written, and then emptied for the next turn.
                    stringbuilderX.Append(stringbuilderY.ToString());
                    CurrentUpdate = stringbuilderX.ToString();
                    WriteDataFile(Settings.Default.CurrentTurnFile, stringbuilderX, false, true);
                    stringbuilderY.Length = 0; // Concatenation
                    // Appends the whole turn to CurrentGameFile and empties stringbuilderX, so the
                    // compatibility report below starts a fresh block.
                    WriteDataFile(Settings.Default.CurrentGameFile, stringbuilderX, true, false);
                    // Must follow the fill, because it records FinalCategoryChoice at this turn's
                    // RollTurnX.
                    AfterRollUpdate(CurrentPositionRange, CurrentCompatibleRanking, FinalCategoryChoice, RollTurnX);  // Best Compatibles and Position arrays in current memory.
                    TestAfterRollUpdate(stringbuilderX, CurrentPositionRange, CurrentCompatibleRanking, StoredCompatibleRanking, FinalCategoryChoice);
                    WriteDataFile(Settings.Default.CurrentGameFile, stringbuilderX, true, false);
                }
                else
                {
                    // A Human player's fill still needs the qualify flags. These rely on the
                    // diagnosis from TakeTurn and on fresh par figures.
                    PlusMinusFactor(ref PlusMinus, ref OpenCategoryFactor, ref OpenTopCategories, ScoreBoard);  // ScoreBoard Keepup for Computerbet
                    GetQualifyInfo(Dice, RollDiagnosis, ref CategoryQualify, ref DecisionScoreBoard, ref DifferenceFromAverage,
                            StoredAverageScoreBoard, ref ScoreBoard.CategoryOpen, PlusMinus, OpenTopCategories);
                    if (Undo == true) // Backsteps over ComputerBet Causing subsequent move to have the same category
                    {
                        UndoLoadintoCategory(ref ScoreBoard, Dice, CategoryQualify, FinalCategoryChoice);

                    }
                    else
                    {
                        LoadintoCategory(ref ScoreBoard, Dice, CategoryQualify, FinalCategoryChoice);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }/* This method covers a variety of endeavors, many with repeated claims from turn endeavors or for suigiri analysis.
         * Playa finalize roll includes post-roll analysis and a final stringbuilderX update.  Neither of these requirements are
         * necessary for computerbet so computerbet finalizeturn only pulls some analysis/update scoreboards for computerbet families (see
         * relevant comments. */
        public void FinalizeGame(int AutomatedGamesToPlay)
        {
            // Closes a game. It reports totals, runs AfterGameUpDate and then UpdateDatabase,
            // which stores the averages and counters AfterGameUpDate just set. It then writes the
            // memory dump and the per-game summary. Every category's score is read, so all 13 must
            // have been filled.
            try
            {
                // AllTopCategoriesFilled is set only here, for the report that follows.
                AllTopCategoriesFilled = true;
                TestCalculateGameStats(stringbuilderX, ScoreBoard, AllTopCategoriesFilled);
                WriteDataFile(Settings.Default.CurrentGameFile, stringbuilderX, true, false);
                AfterGameUpDate(StoredAverageScoreBoard, StoredBadRollPercentile, StoredAveragePosition, ref GamesPlayedGrandTotal, ref GamesPlayedSubTotal,
                                ref FiveGameGrandTotalAvg, ref FiveGameBonusAvg, ref FiveGameOverQualifiesAvg, ref FiveGameBadCatAvg, ref FiveGamePositionDifferencesAvg,
                                StoredAverageBonus, StoredAverageGrandTotal, StoredAverageQualifies, CurrentQualifies, CurrentPositionRange, PositionDifferencesSum,
                                ScoreBoard);
                stringbuilderX.AppendLine();
                stringbuilderX.AppendLine("FinalizeGame.  PlayerType : " + PlayerTypeX.ToString() + "   " + DateTime.Now.ToString());
                WriteLongLine(stringbuilderX);
                UpdateDatabase();  // Eliminate Lag
                TestGameStats(stringbuilderX, OddsWeighting, PointsWeighting, PositionWeighting, CompatibleWeighting, StoredOddsRanking, StoredOptimalPoints, StoredBadRollPercentile,
                              StoredAverageScoreBoard, StoredAverageBonus, StoredAverageGrandTotal, StoredOptimalPosition,
                              StoredAveragePosition, StoredAverageQualifies, StoredCompatibleRanking, CurrentCompatibleRanking, ScoreBoard, GamesPlayedGrandTotal, GamesPlayedSubTotal);
                // LearnedUpdate shows the random-die text from InitializeGame followed by this
                // memory dump.
                LearnedUpdate = stringbuilderZ.ToString() + stringbuilderX.ToString();
                WriteDataFile(Settings.Default.LearnedMemoryFile, stringbuilderX, true, false);
                stringbuilderX.Length = 0;
                TestAllGameStats(stringbuilderX, ScoreBoard.GrandTotal, ScoreBoard.CurrentBonus, StoredAverageGrandTotal, StoredAverageBonus,
                                        GamesPlayedGrandTotal, GamesPlayedSubTotal, AutomatedGamesToPlay);
                // Appended to AllGamesFile, which builds a running log across games until
                // InitializeGame truncates it.
                WriteDataFile(Settings.Default.AllGamesFile, stringbuilderX, true, false);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }    // This method, time permitting, could be split, but major effects on playa game which proceeds in a continuous 13 turn loop.
        public void AutomatedGame()
        {
            // See the button tips for this one.
            try
            {
                // Plays a complete machine game: InitializeGame(true), then 13 turns of one to
                // three rolls each. It doesn't call FinalizeGame.
                InitializeGame(true);
                AllCategoriesFilled = false;
                RollNumberX = 1;
                RollTurnX = 1;
                do
                {
                    // Flags are reset at the start of every turn; TakeTurn resets them again on
                    // roll 1.
                    Dice.InitializeThrowAways();
                    do
                    {
                        TakeTurn();
                        // A turn ends on roll 3 or when KeepOrRoll kept every die. Resetting
                        // RollNumberX to 1 is what ends the inner loop.
                        if (RollNumberX == 3 || KeepRoll == true)
                        {
                            FinalizeTurn(false);
                            RollNumberX = 1;
                        }
                        else
                        {
                            // In ComputerAutoMode TakeTurn doesn't advance the roll, so it is
                            // advanced here.
                            RollNumberX = RollNumberX + 1;
                        }
                    }
                    while (RollNumberX != 1);
                    // RollTurnX stops at 13 because its setter rejects 14; AllCategoriesFilled
                    // ends the outer loop instead.
                    if (RollTurnX == 13)
                    {
                        AllCategoriesFilled = true;
                    }
                    else
                    {
                        RollTurnX = RollTurnX + 1;
                    }
                }
                while (AllCategoriesFilled != true);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        #endregion
    }    // Yaktzee Engine
}
