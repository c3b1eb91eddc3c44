/*
 * Gives a privacy group a name and a generic struct identifier.
 */
using System;

namespace Talrenia.Common.Models
{
    public interface IEmailNotePrivacyGroups<TKey> where TKey : struct, IEquatable<TKey>
    {
        string GroupName { get; set; }
        TKey IDEmailNotePrivacyGroups { get; set; }
    }
}
