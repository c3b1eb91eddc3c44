/*
 * Declares the get/set properties of an ICashReceiptDetail entity keyed by TKey.
 */
using System;

namespace Talrenia.Common.Models
{


    public interface ICashReceiptDetail<TKey>
        where TKey : struct, IEquatable<TKey>
    {

        DateTime? AddDate { get; set; }

        string? AddUser { get; set; }

        decimal Amount { get; set; }

        string? CashReceiptDetailTypeSys { get; set; }

        TKey CashReceiptHeaderID { get; set; }

        DateTime? ChangeDate { get; set; }

        string? ChangeUser { get; set; }

        decimal Discount { get; set; }

        TKey IDCashReceiptDetail { get; set; }

        /// <summary>
        /// Unlike RecordID in ICashPaymentDetail, this RecordID is Nullable&lt;TKey&gt; and may be
        /// absent.
        /// </summary>
        TKey? RecordID { get; set; }
    }
}
