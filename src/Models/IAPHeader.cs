/*
 * Declares the get/set properties of an IAPHeader entity keyed by the value type TKey.
 * PayToCompanyID and POHeaderID are Nullable<TKey> and may be empty, while IDAPHeader and
 * PaymentTermID must always hold a key. Amounts are non-nullable decimals.
 */
using System;

namespace Talrenia.Common.Models
{


    public interface IAPHeader<TKey>
           where TKey : struct, IEquatable<TKey>
    {
        DateTime? AddDate { get; set; }

        string? Address1 { get; set; }

        string? Address2 { get; set; }

        string? AddUser { get; set; }

        decimal Amount1099 { get; set; }

        string? APHeaderStatusSys { get; set; }

        string? APHeaderTypeSys { get; set; }

        decimal AppliedAmount { get; set; }

        DateTime? ChangeDate { get; set; }

        string? ChangeUser { get; set; }

        string? City { get; set; }

        string? CompanyName { get; set; }

        DateTime? CompletedDate { get; set; }

        string? Country { get; set; }

        decimal DiscountableAmount { get; set; }

        decimal DiscountAmount { get; set; }

        DateTime? DiscountDate { get; set; }

        DateTime? DueDate { get; set; }

        TKey IDAPHeader { get; set; }

        decimal InvoiceAmount { get; set; }

        /// <summary>
        /// Unlike the other dates here, InvoiceDate is non-nullable, so every implementer must
        /// supply one.
        /// </summary>
        DateTime InvoiceDate { get; set; }

        /// <summary>
        /// InvoiceNumber is the only string here declared non-nullable, so assigning null draws a
        /// nullable-analysis warning.
        /// </summary>
        string InvoiceNumber { get; set; }

        TKey PaymentTermID { get; set; }

        TKey? PayToCompanyID { get; set; }

        TKey? POHeaderID { get; set; }

        string? PrintableNote { get; set; }

        string? Reference { get; set; }

        string? State { get; set; }

        string? ZipCode { get; set; }
    }
}
