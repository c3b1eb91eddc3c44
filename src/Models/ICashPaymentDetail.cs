/*
 * Declares the get/set properties of an ICashPaymentDetail entity; CashPaymentHeaderID,
 * IDCashPaymentDetail and RecordID are required TKey values, and Amount is a non-nullable decimal.
 */
using System;

namespace Talrenia.Common.Models
{


    public interface ICashPaymentDetail<TKey>
        where TKey : struct, IEquatable<TKey>
    {

        DateTime? AddDate { get; set; }

        string? AddUser { get; set; }

        decimal Amount { get; set; }

        string? CashPaymentDetailTypeSys { get; set; }

        TKey CashPaymentHeaderID { get; set; }

        DateTime? ChangeDate { get; set; }

        string? ChangeUser { get; set; }

        TKey IDCashPaymentDetail { get; set; }

        TKey RecordID { get; set; }
    }
}
