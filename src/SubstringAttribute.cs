using System;

/// <summary>
/// Holds a column and length; nothing shown reads these values.
/// </summary>
public class SubstringAttribute : Attribute
{
    public readonly int Column;
    public readonly int Length;

    public SubstringAttribute(int Column, int Length)
    {
        this.Column = Column;
        this.Length = Length;
    }
}

/// <summary>
/// Like SubstringAttribute with an added Count; nothing shown reads it.
/// </summary>
public class SubstringContainer : Attribute
{
    public readonly int Column;
    public readonly int Length;
    public readonly int Count;

    public SubstringContainer(int Column, int Length, int Count)
    {
        this.Column = Column;
        this.Length = Length;
        this.Count = Count;
    }
}
