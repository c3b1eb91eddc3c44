/*
 * Declares the get/set properties of an IAPPOLink entity: a required IDAPPOLink key, optional
 * APHeaderID and PODetailID keys, a decimal InvoiceQuantity, and add/change date and user fields.
 */
using System;

namespace Talrenia.Common.Models
{


    public interface IAPPOLink<TKey>
        where TKey : struct, IEquatable<TKey>
    {
        DateTime? AddDate { get; set; }

        string? AddUser { get; set; }

        TKey? APHeaderID { get; set; }

        DateTime? ChangeDate { get; set; }

        string? ChangeUser { get; set; }

        TKey IDAPPOLink { get; set; }

        decimal InvoiceQuantity { get; set; }

        TKey? PODetailID { get; set; }
    }
}
