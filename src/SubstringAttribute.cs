using System;

/// <summary>
/// A fixed-width field: Column is 1-based and Length counts characters.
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
