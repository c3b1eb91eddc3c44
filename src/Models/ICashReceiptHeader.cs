/*
 * Declares the get/set properties of an ICashReceiptHeader entity keyed by TKey; GLAccountID and
 * IDCashReceiptHeader are required, while BillToCompanyID and GLBankReconcileID are
 * Nullable<TKey>.
 */
using System;

namespace Talrenia.Common.Models
{


    public interface ICashReceiptHeader<TKey>
        where TKey : struct, IEquatable<TKey>
    {

        DateTime? AddDate { get; set; }

        string? AddUser { get; set; }

        decimal Amount { get; set; }

        decimal BankFee { get; set; }

        TKey? BillToCompanyID { get; set; }

        string? CashReceiptHeaderStatusSys { get; set; }

        string? CashReceiptHeaderTypeSys { get; set; }

        DateTime? ChangeDate { get; set; }

        string? ChangeUser { get; set; }

        string? DepositBatch { get; set; }

        TKey GLAccountID { get; set; }

        TKey? GLBankReconcileID { get; set; }

        TKey IDCashReceiptHeader { get; set; }

        DateTime? ReceiptDate { get; set; }

        /// <summary>
        /// Reconciled is a plain bool and ReconciledDate a separate nullable date; the interface
        /// does not keep the two in step.
        /// </summary>
        bool Reconciled { get; set; }

        DateTime? ReconciledDate { get; set; }

        string? Reference { get; set; }
    }
}
