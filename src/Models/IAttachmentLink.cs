/*
 * Links an attachment by AttachmentID to a record named by TableName and RecordID, with an
 * optional ContentID string.
 */
using System;

namespace Talrenia.Common.Models
{
    public interface IAttachmentLink<TKey> where TKey : struct, IEquatable<TKey>
    {
        TKey AttachmentID { get; set; }
        string ContentID { get; set; }
        TKey IDAttachmentLink { get; set; }
        string TableName { get; set; }
        TKey RecordID { get; set; }
    }
}
