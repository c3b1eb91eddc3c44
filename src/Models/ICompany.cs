/*
 * Declares the get/set properties of an ICompany entity keyed by TKey. IDCompany is the only
 * required key; GLDistributionHeaderID, PaymentTermID and SalesRepID are Nullable<TKey>.
 */
using System;

namespace Talrenia.Common.Models
{


    public interface ICompany<TKey>
        where TKey : struct, IEquatable<TKey>
    {

        string? AccountNumber { get; set; }

        bool Active { get; set; }

        DateTime? AddDate { get; set; }

        string? Address1 { get; set; }

        string? Address2 { get; set; }

        string? AddUser { get; set; }

        string? BuyerCode { get; set; }

        DateTime? ChangeDate { get; set; }

        string? ChangeUser { get; set; }

        string? City { get; set; }

        /// <summary>
        /// CompanyName, FOBCode and ShippingMethodCode are the only non-nullable strings in this
        /// interface.
        /// </summary>
        string CompanyName { get; set; }

        string? CompanyNumber { get; set; }

        string? Country { get; set; }

        /// <summary>
        /// CreditLimit is nullable, unlike TaxRate, so a company can carry no limit value at all.
        /// </summary>
        decimal? CreditLimit { get; set; }

        string? CreditStatusSys { get; set; }

        string? CustomerGroupCode { get; set; }

        string FOBCode { get; set; }

        TKey? GLDistributionHeaderID { get; set; }

        TKey IDCompany { get; set; }

        string? IndustryCode { get; set; }

        /// <summary>
        /// IsCustomer, IsSupplier and IsOther are independent flags, so one company may set any
        /// combination of them.
        /// </summary>
        bool IsCustomer { get; set; }

        bool IsOther { get; set; }

        bool IsSupplier { get; set; }

        TKey? PaymentTermID { get; set; }

        string? Phone { get; set; }

        TKey? SalesRepID { get; set; }

        string ShippingMethodCode { get; set; }

        string? State { get; set; }

        bool TaxExempt { get; set; }

        string? TaxID { get; set; }

        decimal TaxRate { get; set; }

        string? Website { get; set; }

        string? ZipCode { get; set; }
    }
}
