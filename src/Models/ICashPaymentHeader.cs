/*
 * Declares the get/set properties of an ICashPaymentHeader entity keyed by TKey. CompanyID,
 * GLAccountID and IDCashPaymentHeader are required keys; GLBankReconcileID is Nullable<TKey>, and
 * every date is nullable.
 */
using System;

namespace Talrenia.Common.Models
{


    public interface ICashPaymentHeader<TKey>
        where TKey : struct, IEquatable<TKey>
    {

        DateTime? AddDate { get; set; }

        string? AddUser { get; set; }

        decimal Amount { get; set; }

        DateTime? BankDate { get; set; }

        string? CashPaymentHeaderStatusSys { get; set; }

        string? CashPaymentHeaderTypeSys { get; set; }

        DateTime? ChangeDate { get; set; }

        string? ChangeUser { get; set; }

        TKey CompanyID { get; set; }

        TKey GLAccountID { get; set; }

        TKey? GLBankReconcileID { get; set; }

        TKey IDCashPaymentHeader { get; set; }

        DateTime? PaymentDate { get; set; }

        string? Reference { get; set; }
    }
}
