/*
 * Declares the get/set properties of an IAPApproval entity keyed by TKey. TKey must be a value
 * type implementing IEquatable<TKey>, so TKey? is Nullable<TKey> and marks the optional key
 * references, while GLAccountID and IDAPApproval must always hold a key.
 */
using System;

namespace Talrenia.Common.Models
{


    public interface IAPApproval<TKey>
        where TKey : struct,IEquatable<TKey>
    {

        DateTime? AddDate { get; set; }

        string? AddUser { get; set; }

        TKey? APHeaderID { get; set; }

        decimal ApprovedAmount { get; set; }

        TKey? CashPaymentHeaderID { get; set; }

        DateTime? ChangeDate { get; set; }

        string? ChangeUser { get; set; }

        decimal DiscountAmount { get; set; }

        DateTime? DiscountDate { get; set; }

        DateTime? DueDate { get; set; }

        TKey GLAccountID { get; set; }

        TKey IDAPApproval { get; set; }

        string? InvoiceNumber { get; set; }

        decimal OpenAmount { get; set; }

        string? Supplier { get; set; }

        string? Type { get; set; }
    }
}
