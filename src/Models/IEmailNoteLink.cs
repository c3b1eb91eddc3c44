/*
 * Links an email note by EmailNoteID to a record named by TableName and RecordID.
 */
using System;

namespace Talrenia.Common.Models
{
    public interface IEmailNoteLink<TKey> where TKey : struct, IEquatable<TKey>
    {
        TKey EmailNoteID { get; set; }
        TKey IDEmailNoteLink { get; set; }
        TKey RecordID { get; set; }
        string TableName { get; set; }
    }
}
