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
