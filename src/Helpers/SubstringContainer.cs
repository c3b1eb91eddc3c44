/*
 * Attribute carrying three integers, Column, Length and Count, which its constructor sets once and
 * which are exposed as readonly public fields.
 */
namespace Talrenia.Common.Helpers
{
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
}
