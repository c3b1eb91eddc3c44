/*
 * Declares the get/set properties of an IGLChecking entity keyed by TKey, with required
 * GLAccountID and IDGLChecking keys and nullable address and bank strings.
 */
using System;

namespace Talrenia.Common.Models
{


    public interface IGLChecking<TKey>
        where TKey : struct, IEquatable<TKey>
    {

        DateTime? AddDate { get; set; }

        string? Address1 { get; set; }

        string? Address2 { get; set; }

        string? AddUser { get; set; }

        decimal Balance { get; set; }

        string? BankAccountNumber { get; set; }

        string? BankName { get; set; }

        string? BankRoutingNumber { get; set; }

        DateTime? ChangeDate { get; set; }

        string? ChangeUser { get; set; }

        string? City { get; set; }

        TKey GLAccountID { get; set; }

        TKey IDGLChecking { get; set; }

        /// <summary>
        /// NextCheck is a nullable int and can be left unset, unlike Balance, which is a
        /// non-nullable decimal.
        /// </summary>
        int? NextCheck { get; set; }

        string? State { get; set; }

        string? ZipCode { get; set; }
    }
}
