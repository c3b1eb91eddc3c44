/*
 * Tags an email note by linking its EmailNoteID to a tag's string code.
 */
using System;

namespace Talrenia.Common.Models
{
    public interface IEmailNoteTagLink<TKey> where TKey : struct, IEquatable<TKey>
    {
        TKey EmailNoteID { get; set; }
        string EmailNoteTagCode { get; set; }
        TKey IDEmailNoteTagLink { get; set; }
    }
}
