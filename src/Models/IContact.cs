/*
 * Declares the get/set properties of an IContact entity and extends IAudit; IDContact, FirstName
 * and LastName are required, while CompanyID is Nullable<TKey>.
 */
using System;

namespace Talrenia.Common.Models
{


    public interface IContact<TKey> : IAudit
        where TKey : struct, IEquatable<TKey>
    {

        bool Active { get; set; }

        TKey? CompanyID { get; set; }

        string? EmailAddress { get; set; }

        string? EmergencyContactName { get; set; }

        string? EmergencyContactPhone { get; set; }

        string? EmergencyContactRelation { get; set; }

        string FirstName { get; set; }

        TKey IDContact { get; set; }

        string LastName { get; set; }

        string? MobilePhone { get; set; }

        string? OfficePhone { get; set; }

        /// <summary>
        /// Primary is a per-contact flag; nothing here limits how many contacts of one company set
        /// it.
        /// </summary>
        bool Primary { get; set; }

        string? TitleCode { get; set; }

        string? UserID { get; set; }
    }
}
