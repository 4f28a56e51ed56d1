namespace WPFApplicationX
{
    /// <summary>
    /// The thirteen score categories. The value indexes every category array, and the value plus
    /// one is the face of Ones to Sixes and the value plus two the database column.
    /// </summary>
    public enum Category
    {
        Ones,
        Twos,
        Threes,
        Fours,
        Fives,
        Sixes,
        ThreeOfAKind,
        FourOfAKind,
        FullHouse,
        SmallStraight,
        LargeStraight,
        Yaktzee,
        Chance
    }

    /// <summary>
    /// What a roll shows, strongest first, in the order of the report header and of the
    /// per-diagnosis database rows.
    /// </summary>
    public enum Diagnosis
    {
        FiveAlike,
        FourAlike,
        ThreeAlike,
        TwoPair,
        OnePair,
        FiveInARow,
        FourInARowOpen,
        FourInARowClosed,
        ThreeInARowOpen,
        ThreeInARowClosed,
        TwoInARowOpen,
        TwoInARowClosed,
        TwoInARow2,
        SingleDie1,
        SingleDie2,
        SingleDie3,
        SingleDie4,
        SingleDie5
    }

    /// <summary>
    /// The five dice; the value indexes the five-element dice arrays.
    /// </summary>
    public enum DieNumber
    {
        One,
        Two,
        Three,
        Four,
        Five
    }

    /// <summary>
    /// The six faces; the value is the face minus one.
    /// </summary>
    public enum DieValue
    {
        One,
        Two,
        Three,
        Four,
        Five,
        Six
    }

    /// <summary>
    /// The die generators. None takes the next generator of the rotation.
    /// </summary>
    public enum RandomType
    {
        None,
        MSNetFramework,
        R250_521,
        Mersenne_Twister
    }

    public enum PlayerType
    {
        Human,
        Computer,
        ComputerAutoMode
    }
}
