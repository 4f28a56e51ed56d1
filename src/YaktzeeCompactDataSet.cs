/*
 * Defines the typed tables that hold the game's stored memory, and one generic adapter per table
 * that reads and writes them through SqlCeConnection. Each table's constructor fixes its column
 * layout: ID and RowName first, then either thirteen Int16 category columns built from the
 * Category enum or the table's own columns. The adapter builds its SELECT and UPDATE text from the
 * table's column names, so the DataTable's column order is the query's column order and the order
 * that positional reads such as row[2] depend on. Update carries only an UPDATE command, so it
 * writes back rows changed in place, matched by ID.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using WPFApplicationX.Properties;

namespace WPFApplicationX
{
    /// <summary>
    /// The typed tables of the machine player's memory (Yaktzee.sql). Column 0 is the key ID,
    /// column 1 RowName, and the data starts at column 2 with the exact types the engine casts
    /// to, so Fill converts whatever the provider returns.
    /// </summary>
    public class YaktzeeCompactDataSet : DataSet
    {
        public class CategoryDiagnosisDataTable : YaktzeeDataTable<CategoryDiagnosisRow>
        {
            /// <summary>
            /// CategoryColumns is called once per table instance and returns new DataColumn objects
            /// each time, because a DataColumn can belong to only one table and adding it to a
            /// second table throws.
            /// </summary>
            public CategoryDiagnosisDataTable() : base("CategoryDiagnosis", CategoryColumns()) { }
            /// <summary>
            /// With this override, NewRow and Fill create CategoryDiagnosisRow objects, so
            /// enumerating the table as CategoryDiagnosisRow succeeds instead of failing on plain
            /// DataRows.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CategoryDiagnosisRow(builder); }
        }
        public class GoodRollNumbersDataTable : YaktzeeDataTable<GoodRollNumbersRow>
        {
            public GoodRollNumbersDataTable() : base("GoodRollNumbers", CategoryColumns()) { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GoodRollNumbersRow(builder); }
        }
        public class BadRollNumbersDataTable : YaktzeeDataTable<BadRollNumbersRow>
        {
            public BadRollNumbersDataTable() : base("BadRollNumbers", CategoryColumns()) { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BadRollNumbersRow(builder); }
        }
        public class StoredCategoriesDataTable : YaktzeeDataTable<StoredCategoriesRow>
        {
            public StoredCategoriesDataTable() : base("StoredCategories", CategoryColumns()) { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new StoredCategoriesRow(builder); }
        }
        public class StoredCompatiblesDataTable : YaktzeeDataTable<StoredCompatiblesRow>
        {
            public StoredCompatiblesDataTable() : base("StoredCompatibles", CategoryColumns()) { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new StoredCompatiblesRow(builder); }
        }
        public class SummaryDataTable : YaktzeeDataTable<SummaryRow>
        {
            /// <summary>
            /// Column layout is ID, RowName, RowValue at index 2 and SavedValue at index 3.
            /// </summary>
            public SummaryDataTable() : base("Summary", new DataColumn("RowValue", typeof(Int16)), new DataColumn("SavedValue", typeof(Int16))) { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SummaryRow(builder); }
        }
        public class WeightingFactorDataTable : YaktzeeDataTable<WeightingFactorRow>
        {
            public WeightingFactorDataTable() : base("WeightingFactor", new DataColumn("RowValue", typeof(Int16)), new DataColumn("SavedValue", typeof(Int16))) { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WeightingFactorRow(builder); }
        }
        /// <summary>
        /// The last five games, oldest first; the engine reads its rows as plain DataRows.
        /// </summary>
        public class PreviousTotalsDataTable : YaktzeeDataTable<DataRow>
        {
            /// <summary>
            /// GrandTotal sits at index 2, OverQualifies at 3, BadCategories at 4,
            /// PositionDifferences at 5 and BonusEarned at 6. With no NewRowFromBuilder override
            /// the rows stay plain DataRows, which matches TRow here.
            /// </summary>
            public PreviousTotalsDataTable() : base("PreviousTotals", new DataColumn("GrandTotal", typeof(Int16)), new DataColumn("OverQualifies", typeof(Byte)),
                new DataColumn("BadCategories", typeof(Byte)), new DataColumn("PositionDifferences", typeof(Byte)), new DataColumn("BonusEarned", typeof(Boolean))) { }
        }

        /// <summary>
        /// The row classes add no members, and their constructors are internal, so only the tables'
        /// NewRowFromBuilder creates them.
        /// </summary>
        public class CategoryDiagnosisRow : DataRow { internal CategoryDiagnosisRow(DataRowBuilder builder) : base(builder) { } }
        public class GoodRollNumbersRow : DataRow { internal GoodRollNumbersRow(DataRowBuilder builder) : base(builder) { } }
        public class BadRollNumbersRow : DataRow { internal BadRollNumbersRow(DataRowBuilder builder) : base(builder) { } }
        public class StoredCategoriesRow : DataRow { internal StoredCategoriesRow(DataRowBuilder builder) : base(builder) { } }
        public class StoredCompatiblesRow : DataRow { internal StoredCompatiblesRow(DataRowBuilder builder) : base(builder) { } }
        public class SummaryRow : DataRow { internal SummaryRow(DataRowBuilder builder) : base(builder) { } }
        public class WeightingFactorRow : DataRow { internal WeightingFactorRow(DataRowBuilder builder) : base(builder) { } }

        /// <summary>
        /// ID and RowName, then the given data columns; ID is the primary key.
        /// </summary>
        public abstract class YaktzeeDataTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            /// <summary>
            /// The params columns are appended after ID and RowName, which puts every table's first
            /// data column at index 2.
            /// </summary>
            protected YaktzeeDataTable(string TableName, params DataColumn[] DataColumns)
            {
                this.TableName = TableName;
                DataColumn ID = Columns.Add("ID", typeof(Int32));
                Columns.Add("RowName", typeof(String));
                Columns.AddRange(DataColumns);
                // With ID as the primary key, the table rejects a duplicate or null ID, and
                // Rows.Find can locate a row by ID.
                PrimaryKey = new DataColumn[] { ID };
            }
            /// <summary>
            /// Tells the DataTable which row class NewRowFromBuilder produces.
            /// </summary>
            protected override Type GetRowType() { return typeof(TRow); }
        }

        /// <summary>
        /// One Int16 column per Category, Ones to Chance, at (int)Category + 2.
        /// </summary>
        private static DataColumn[] CategoryColumns()
        {
            // Enum.GetNames returns the names in ascending value order, so Category i lands at
            // column i + 2; for example, Chance, with value 12, lands at column 14.
            string[] names = Enum.GetNames(typeof(Category));
            DataColumn[] columns = new DataColumn[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                columns[i] = new DataColumn(names[i], typeof(Int16));
            }
            return columns;
        }
    }
}

namespace WPFApplicationX.YaktzeeCompactDataSetTableAdapters
{
    /// <summary>
    /// Each adapter binds the generic GetData, Fill and Update to one table type, so a table's
    /// column list decides that adapter's SQL.
    /// </summary>
    public class CategoryDiagnosisTableAdapter : YaktzeeTableAdapter<YaktzeeCompactDataSet.CategoryDiagnosisDataTable> { }
    public class GoodRollNumbersTableAdapter : YaktzeeTableAdapter<YaktzeeCompactDataSet.GoodRollNumbersDataTable> { }
    public class BadRollNumbersTableAdapter : YaktzeeTableAdapter<YaktzeeCompactDataSet.BadRollNumbersDataTable> { }
    public class StoredCategoriesTableAdapter : YaktzeeTableAdapter<YaktzeeCompactDataSet.StoredCategoriesDataTable> { }
    public class StoredCompatiblesTableAdapter : YaktzeeTableAdapter<YaktzeeCompactDataSet.StoredCompatiblesDataTable> { }
    public class SummaryTableAdapter : YaktzeeTableAdapter<YaktzeeCompactDataSet.SummaryDataTable> { }
    public class WeightingFactorTableAdapter : YaktzeeTableAdapter<YaktzeeCompactDataSet.WeightingFactorDataTable> { }
    public class PreviousTotalsTableAdapter : YaktzeeTableAdapter<YaktzeeCompactDataSet.PreviousTotalsDataTable> { }

    /// <summary>
    /// Reads a table in ID order, its columns in the table's order, and writes changed rows back
    /// by ID. The database is the one that Settings.YaktzeeConnectionString names.
    /// </summary>
    public abstract class YaktzeeTableAdapter<TTable> : Component where TTable : DataTable, new()
    {
        public TTable GetData()
        {
            // The new() constraint lets GetData create an empty typed table, whose constructor has
            // already built the columns that Fill selects.
            TTable dataTable = new TTable();
            Fill(dataTable);
            return dataTable;
        }

        public int Fill(TTable dataTable)
        {
            // Emptying the table first makes a second Fill into the same table replace its rows
            // instead of adding to them.
            dataTable.Clear();
            // The connection is never opened here. DbDataAdapter.Fill opens a closed connection
            // and closes it again, and both usings dispose on the way out.
            using (SqlCeConnection connection = new SqlCeConnection(Settings.Default.YaktzeeConnectionString))
            using (SqlCeDataAdapter adapter = new SqlCeDataAdapter())
            {
                string[] names = ColumnNames(dataTable);
                adapter.SelectCommand = connection.CreateCommand();
                // For Summary the text is "SELECT ID, RowName, RowValue, SavedValue FROM Summary
                // ORDER BY ID"; ordering by ID fixes the row positions that callers index with
                // Rows[n].
                adapter.SelectCommand.CommandText = "SELECT " + string.Join(", ", names) + " FROM " + dataTable.TableName + " ORDER BY ID";
                // Returns the number of rows loaded.
                return adapter.Fill(dataTable);
            }
        }

        public int Update(TTable dataTable)
        {
            using (SqlCeConnection connection = new SqlCeConnection(Settings.Default.YaktzeeConnectionString))
            using (SqlCeDataAdapter adapter = new SqlCeDataAdapter())
            {
                DbCommand command = connection.CreateCommand();
                string[] names = ColumnNames(dataTable);
                // ID is left out of the SET list because it is the key in the WHERE clause. For
                // Summary the result is "UPDATE Summary SET RowName = @RowName, RowValue =
                // @RowValue, SavedValue = @SavedValue WHERE ID = @ID".
                string[] assignments = new string[names.Length - 1];
                for (int i = 1; i < names.Length; i++)
                {
                    assignments[i - 1] = names[i] + " = @" + names[i];
                }
                command.CommandText = "UPDATE " + dataTable.TableName + " SET " + string.Join(", ", assignments) + " WHERE ID = @ID";
                // Every column, ID included, gets a parameter, and its SourceColumn makes the
                // adapter copy that row's current value in before each execution.
                foreach (string name in names)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@" + name;
                    parameter.SourceColumn = name;
                    command.Parameters.Add(parameter);
                }
                // Nothing is read back into the row after each UPDATE runs.
                command.UpdatedRowSource = UpdateRowSource.None;
                adapter.UpdateCommand = command;
                // Runs the command once for each row in the Modified state and returns the number
                // of rows updated; unchanged rows send nothing to the database.
                return adapter.Update(dataTable);
            }
        }

        private static string[] ColumnNames(DataTable dataTable)
        {
            // Index 0 is ID, which Update relies on when it skips the first name.
            string[] names = new string[dataTable.Columns.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = dataTable.Columns[i].ColumnName;
            }
            return names;
        }
    }
}
