using System;

namespace WPFApplicationX
{
    // Each container sizes its array from the enums and creates every cell up front, so a cell
    // that is read before any code has filled it reads 0.

    /// <summary>One IntPercentile per Category.</summary>
    public class CatArray0To100
    {
        public IntPercentile[] Value = Cells.Make<IntPercentile>(Cells.Categories);
    }

    /// <summary>One ScoreRange per Category.</summary>
    public class CatArray0To50
    {
        public ScoreRange[] Value = Cells.Make<ScoreRange>(Cells.Categories);
    }

    /// <summary>One NumberOfCategories per Category.</summary>
    public class CatArray0To13
    {
        public NumberOfCategories[] Value = Cells.Make<NumberOfCategories>(Cells.Categories);
    }

    /// <summary>One QualifiesPerGame per Category.</summary>
    public class CatArray0To39
    {
        public QualifiesPerGame[] Value = Cells.Make<QualifiesPerGame>(Cells.Categories);
    }

    /// <summary>One flag per Category.</summary>
    public class CatArraybool
    {
        public bool[] Value = new bool[Cells.Categories];
    }

    /// <summary>One signed difference per Category.</summary>
    public class CatArraybyte
    {
        public sbyte[] Value = new sbyte[Cells.Categories];
    }

    /// <summary>A flag per pair of categories, indexed [row category, column category].</summary>
    public class CatCatArraybool
    {
        public bool[,] Value = new bool[Cells.Categories, Cells.Categories];
    }

    /// <summary>An IntPercentile per category and diagnosis, indexed [category, diagnosis].</summary>
    public class CatDiagArray0To100
    {
        public IntPercentile[,] Value = new IntPercentile[Cells.Categories, Cells.Diagnoses];

        public CatDiagArray0To100()
        {
            for (int cat = 0; cat < Cells.Categories; cat++)
            {
                for (int diag = 0; diag < Cells.Diagnoses; diag++)
                {
                    Value[cat, diag] = new IntPercentile();
                }
            }
        }
    }

    /// <summary>One DieValues per Diagnosis.</summary>
    public class DiagArray0To6
    {
        public DieValues[] Value = Cells.Make<DieValues>(Cells.Diagnoses);
    }

    /// <summary>One DieQuantity per DieValue.</summary>
    public class DieValueQuantityArray0To5
    {
        public DieQuantity[] Value = Cells.Make<DieQuantity>(Enum.GetValues(typeof(DieValue)).Length);
    }

    internal static class Cells
    {
        internal static readonly int Categories = Enum.GetValues(typeof(Category)).Length;
        internal static readonly int Diagnoses = Enum.GetValues(typeof(Diagnosis)).Length;

        internal static T[] Make<T>(int Length) where T : new()
        {
            T[] cells = new T[Length];
            for (int i = 0; i < Length; i++)
            {
                cells[i] = new T();
            }
            return cells;
        }
    }
}
