/*
 * Checks that the table adapters read the shipped database with the row counts, row order, RowName
 * values and exact cell types that positional callers expect, and that updated cells survive a
 * round trip. xUnit builds a new instance for each test, so each test copies the database into its
 * own temporary folder and points the DataDirectory AppDomain data at it. SqlCeConnection resolves
 * |DataDirectory| from that setting, so writes reach the copy and not the shipped file. Dispose
 * clears the setting and deletes the folder.
 */
using System;
using System.Data;
using System.IO;
using WPFApplicationX;
using WPFApplicationX.YaktzeeCompactDataSetTableAdapters;
using Xunit;

namespace Yaktzee.Tests
{
    /// <summary>
    /// Runs the table adapters on a copy of the shipped Yaktzee.sdf, which |DataDirectory| points at.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix gives each test instance its own folder, so tests never share a database
        /// file.
        /// </summary>
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "YaktzeeTests" + Guid.NewGuid().ToString("N"));

        public DatabaseTests()
        {
            Directory.CreateDirectory(Folder);
            // The database is taken from the test's output folder; if it is missing, File.Copy
            // throws and the test fails in its constructor.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Yaktzee.sdf"), Path.Combine(Folder, "Yaktzee.sdf"));
            // Must be set before any adapter creates a connection, because each connection
            // resolves the path when it is constructed.
            AppDomain.CurrentDomain.SetData("DataDirectory", Folder);
        }

        public void Dispose()
        {
            // With the setting null, a later connection falls back to the application's base
            // folder. The recursive delete succeeds only if no connection still holds the file
            // open.
            AppDomain.CurrentDomain.SetData("DataDirectory", null);
            Directory.Delete(Folder, true);
        }

        /// <summary>
        /// Every data cell unboxes as Int16, the way InitializeMemory reads the category tables.
        /// </summary>
        private static void AssertCategoryCells(DataTable table, int rows)
        {
            Assert.Equal(rows, table.Rows.Count);
            foreach (DataRow row in table.Rows)
            {
                foreach (Category cat in Enum.GetValues(typeof(Category)))
                {
                    // The + 2 skips ID and RowName. Assert.IsType checks the exact type, so a cell
                    // that comes back as Int32 fails.
                    Assert.IsType<Int16>(row[(int)cat + 2]);
                }
            }
        }

        [Fact]
        public void MemoryReadsInTheOrderTheEngineExpects()
        {
            // Taken from the enums, these are 18 diagnoses and 13 categories, which are the row
            // counts expected below.
            int diagnoses = Enum.GetValues(typeof(Diagnosis)).Length;
            int categories = Enum.GetValues(typeof(Category)).Length;

            YaktzeeCompactDataSet.CategoryDiagnosisDataTable odds = new CategoryDiagnosisTableAdapter().GetData();
            // The odds table holds one row per Diagnosis, in enum order, because Fill orders the
            // rows by ID.
            AssertCategoryCells(odds, diagnoses);
            foreach (YaktzeeCompactDataSet.CategoryDiagnosisRow row in odds)
            {
                Assert.InRange((Int16)row[(int)Category.Chance + 2], 0, 100);
            }
            // Only a certainty reads 100: five alike is a Yaktzee, a single die is not.
            Assert.Equal((Int16)100, odds.Rows[(int)Diagnosis.FiveAlike][(int)Category.Yaktzee + 2]);
            // SingleDie1 has value 13, so this reads row 13's Yaktzee column, index 13.
            Assert.True((Int16)odds.Rows[(int)Diagnosis.SingleDie1][(int)Category.Yaktzee + 2] < 100);
            // The good-roll and bad-roll tables have the same shape as the odds table.
            AssertCategoryCells(new GoodRollNumbersTableAdapter().GetData(), diagnoses);
            AssertCategoryCells(new BadRollNumbersTableAdapter().GetData(), diagnoses);

            YaktzeeCompactDataSet.StoredCompatiblesDataTable compatibles = new StoredCompatiblesTableAdapter().GetData();
            AssertCategoryCells(compatibles, categories);
            foreach (YaktzeeCompactDataSet.StoredCompatiblesRow row in compatibles)
            {
                foreach (Category cat in Enum.GetValues(typeof(Category)))
                {
                    // The compatibles table is a 13 by 13 matrix of flags stored as 0 or 1.
                    Assert.InRange((Int16)row[(int)cat + 2], 0, 1);
                }
            }

            // UpdateDatabase writes rows 1, 4, 5, 6, 8 and 9 by position; InitializeMemory reads by name.
            YaktzeeCompactDataSet.StoredCategoriesDataTable stored = new StoredCategoriesTableAdapter().GetData();
            // The stored-categories table has 13 rows, and the RowName checks pin down which row
            // sits at each position.
            AssertCategoryCells(stored, 13);
            Assert.Equal("StoredBadRollPercentile", stored.Rows[1]["RowName"]);
            Assert.Equal("StoredAveragePosition", stored.Rows[4]["RowName"]);
            Assert.Equal("StoredAverageQualifies", stored.Rows[5]["RowName"]);
            Assert.Equal("StoredSum", stored.Rows[6]["RowName"]);
            Assert.Equal("StoredQualifiesSum", stored.Rows[8]["RowName"]);
            Assert.Equal("StoredPositionDiffSum", stored.Rows[9]["RowName"]);

            YaktzeeCompactDataSet.SummaryDataTable summary = new SummaryTableAdapter().GetData();
            // The Summary rows are checked by position, in ID order.
            Assert.Equal(new[] { "StoredAverageBonus", "StoredAverageGrandTotal", "GamesPlayedGrandTotal", "GamesPlayedSubTotal" },
                new[] { summary.Rows[0]["RowName"], summary.Rows[1]["RowName"], summary.Rows[2]["RowName"], summary.Rows[3]["RowName"] });
            foreach (YaktzeeCompactDataSet.SummaryRow row in summary)
            {
                Assert.IsType<Int16>(row["RowValue"]);
            }

            YaktzeeCompactDataSet.WeightingFactorDataTable weights = new WeightingFactorTableAdapter().GetData();
            Assert.Equal(new[] { "OddsWeightingFactor", "PointsWeightingFactor", "PositionWeightingFactor", "CompatibleWeightingFactor" },
                new[] { weights.Rows[0]["RowName"], weights.Rows[1]["RowName"], weights.Rows[2]["RowName"], weights.Rows[3]["RowName"] });
            foreach (YaktzeeCompactDataSet.WeightingFactorRow row in weights)
            {
                Assert.IsType<Int16>(row["RowValue"]);
                // Index 3 is SavedValue, so both data columns are checked.
                Assert.IsType<Int16>(row[3]);
            }

            YaktzeeCompactDataSet.PreviousTotalsDataTable previous = new PreviousTotalsTableAdapter().GetData();
            Assert.Equal(5, previous.Rows.Count);
            foreach (DataRow row in previous)
            {
                // Index 2 is GrandTotal, 3 to 5 are the Byte counters, and 6 is BonusEarned.
                Assert.IsType<Int16>(row[2]);
                Assert.IsType<Byte>(row[3]);
                Assert.IsType<Byte>(row[4]);
                Assert.IsType<Byte>(row[5]);
                Assert.IsType<Boolean>(row[6]);
            }
        }

        [Fact]
        public void UpdatedRowsAreReadBackByANewAdapter()
        {
            // As FinalizeGame does: fill a fresh table, change cells by position, update.
            SummaryTableAdapter summaryAdapter = new SummaryTableAdapter();
            // This uses Fill on a new table rather than GetData, which reaches the same state by a
            // different call.
            YaktzeeCompactDataSet.SummaryDataTable summary = new YaktzeeCompactDataSet.SummaryDataTable();
            summaryAdapter.Fill(summary);
            // Row 2 is GamesPlayedGrandTotal, and column 2 is its RowValue.
            summary.Rows[2][2] = (Int16)7;
            summary.Rows[1][3] = summary.Rows[1][2];
            // A plain int is accepted here because the Int16 column converts it on assignment,
            // which is why the read-back compares against (Int16)8.
            summary.Rows[3][2] = 8;
            // Only rows 1, 2 and 3 are Modified, so only three UPDATE statements run.
            summaryAdapter.Update(summary);
            summaryAdapter.Dispose();

            PreviousTotalsTableAdapter previousAdapter = new PreviousTotalsTableAdapter();
            YaktzeeCompactDataSet.PreviousTotalsDataTable previous = new YaktzeeCompactDataSet.PreviousTotalsDataTable();
            previousAdapter.Fill(previous);
            // Row 4 is the last of the five rows; columns 2, 5 and 6 are GrandTotal,
            // PositionDifferences and BonusEarned.
            previous.Rows[4][2] = (Int16)301;
            previous.Rows[4][5] = (Byte)3;
            previous.Rows[4][6] = (Boolean)true;
            previousAdapter.Update(previous);
            previousAdapter.Dispose();

            // A new adapter and a new table read the file again, which shows the values reached
            // the database and not just the in-memory table.
            YaktzeeCompactDataSet.SummaryDataTable summaryAgain = new SummaryTableAdapter().GetData();
            Assert.Equal((Int16)7, summaryAgain.Rows[2]["RowValue"]);
            Assert.Equal((Int16)8, summaryAgain.Rows[3]["RowValue"]);
            Assert.Equal(summaryAgain.Rows[1]["RowValue"], summaryAgain.Rows[1][3]);
            // RowName is part of the SET list, but it was written back unchanged.
            Assert.Equal("GamesPlayedGrandTotal", summaryAgain.Rows[2]["RowName"]);

            YaktzeeCompactDataSet.PreviousTotalsDataTable previousAgain = new PreviousTotalsTableAdapter().GetData();
            Assert.Equal((Int16)301, previousAgain.Rows[4][2]);
            Assert.Equal((Byte)3, previousAgain.Rows[4][5]);
            Assert.Equal(true, previousAgain.Rows[4][6]);
            // Row 3 was not modified, so it still holds the value from the shipped file; the
            // UPDATE touched only the row with the matching ID.
            Assert.Equal((Int16)240, previousAgain.Rows[3][2]);
        }
    }
}
