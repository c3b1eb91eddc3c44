/*
 * Ties a role name to a privacy group through EmailNotePrivacyGroupsID, and gives the row its own
 * key.
 */
using System;

namespace Talrenia.Common.Models
{
    public interface IEmailNotePrivacyGroupsDetail<TKey> where TKey : struct, IEquatable<TKey>
    {
        TKey EmailNotePrivacyGroupsID { get; set; }
        TKey IDEmailNotePrivacyGroupsDetail { get; set; }
        string RoleName { get; set; }     
    }
}
