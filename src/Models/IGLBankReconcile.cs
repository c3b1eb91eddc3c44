/*
 * Declares the get/set properties of an IGLBankReconcile entity, with required GLAccountID and
 * IDGLBankReconcile keys.
 */
using System;

namespace Talrenia.Common.Models
{


    public interface IGLBankReconcile<TKey>
        where TKey : struct, IEquatable<TKey>
    {

        DateTime? AddDate { get; set; }

        string? AddUser { get; set; }

        /// <summary>
        /// The balances and cleared totals are independently settable decimals that no member
        /// derives from another, and StartDate and EndDate are both nullable.
        /// </summary>
        decimal BankClearedDeposits { get; set; }

        decimal BankClearedWithdrawals { get; set; }

        decimal BankEndingBalance { get; set; }

        decimal BankStartingBalance { get; set; }

        DateTime? ChangeDate { get; set; }

        string? ChangeUser { get; set; }

        decimal ClearedAmount { get; set; }

        decimal ClosedAmount { get; set; }

        DateTime? EndDate { get; set; }

        TKey GLAccountID { get; set; }

        TKey IDGLBankReconcile { get; set; }

        DateTime? StartDate { get; set; }
    }
}
