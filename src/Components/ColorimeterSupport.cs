namespace Jalnerel.Colorimeter.Components;

/// <summary>
/// Indicates what type of reading was taken.
/// </summary>
[Serializable]
public enum ReadingType
{
    /// <summary>
    /// Kinds of value a recorded reading can hold.
    /// </summary>
    DATETIME,
    NUMERIC,
    LABEL
}

/// <summary>
/// Indiciates whether the sequence is timed or not for the color functions.
/// </summary>
[Serializable]
public enum SequenceType
{
    /// <summary>
    /// Timed sequences step through colors on a schedule; non-timed ones don't.
    /// </summary>
    TIMED,
    NONTIMED
}
