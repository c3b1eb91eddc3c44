namespace Talrenia.Common.Models
{
    /// <summary>
    /// A system tag group, tied to the table whose records it tags.
    /// </summary>
    public interface ISysEmailNoteTagGroup : ISysCode
    {
        /// <summary>
        /// The table name the email note tag is used for
        /// </summary>
        string TableName { get; set; }
    }
}
