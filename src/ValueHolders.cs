namespace WPFApplicationX
{
    // Each holder is a class, so a cell can be tested against null and a holder passed by value
    // is still written through. The callers keep the values within the ranges the names give.

    /// <summary>0 to 100: odds, ratings, weights and counters.</summary>
    public class IntPercentile { public int Value; }

    /// <summary>0 to 50: one category's score.</summary>
    public class ScoreRange { public int Value; }

    /// <summary>0 to 13: a turn or a position, 0 when not set.</summary>
    public class NumberOfCategories { public int Value; }

    /// <summary>0 to 39: qualifying rolls in one game.</summary>
    public class QualifiesPerGame { public int Value; }

    /// <summary>0 to 5: dice showing one face.</summary>
    public class DieQuantity { public int Value; }

    /// <summary>0 to 6: a face, 0 when absent.</summary>
    public class DieValues { public int Value; }

    /// <summary>0 to 35: the top bonus.</summary>
    public class BonusRange { public int Value; }

    /// <summary>0 to 375: a game total.</summary>
    public class FinalScoreRange { public int Value; }
}
