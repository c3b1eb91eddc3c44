/*
 * Declares the get/set properties of an IApplicationDefault entity: company contact details, a set
 * of GL account keys and a few posting settings. TKey is a value type implementing
 * IEquatable<TKey>, so each TKey? member is Nullable<TKey>.
 */
using System;

namespace Talrenia.Common.Models
{


    public interface IApplicationDefault<TKey>
        where TKey : struct, IEquatable<TKey>
    {
        /// <summary>
        /// Every GLAccountID member is an optional Nullable&lt;TKey&gt;, so callers must handle a
        /// missing account key before using it.
        /// </summary>
        TKey? AccruedPayablesGLAccountID { get; set; }

        DateTime? AddDate { get; set; }

        string? Address1 { get; set; }

        string? Address2 { get; set; }

        string? AddUser { get; set; }

        TKey? APCashGLAccountID { get; set; }

        TKey? APGLAccountID { get; set; }

        TKey? ARCashGLAccountID { get; set; }

        TKey? ARGLAccountID { get; set; }

        TKey? BankFeesGLAccountID { get; set; }

        DateTime? ChangeDate { get; set; }

        string? ChangeUser { get; set; }

        string? City { get; set; }

        /// <summary>
        /// ClosingGraceDays and MaximumFuturePeriodPosting are non-nullable ints, so they always
        /// carry a number, zero included.
        /// </summary>
        int ClosingGraceDays { get; set; }

        TKey? COGSGLAccountID { get; set; }

        string? CompanyName { get; set; }

        string? Country { get; set; }

        TKey? CustomerPrepaymentGLAccountID { get; set; }

        TKey? CustomerShippingGLAccountID { get; set; }

        string? FaxNumber { get; set; }

        TKey? FinanceChargeGLAccountID { get; set; }

        /// <summary>
        /// The only key in this interface that is not nullable.
        /// </summary>
        TKey IDApplicationDefault { get; set; }

        TKey? InventoryAdjustmentsGLAccountID { get; set; }

        TKey? InventoryClearingGLAccountID { get; set; }

        TKey? InventoryGLAccountID { get; set; }

        TKey? InventoryWIPGLAccountID { get; set; }

        TKey? InventoryWOVarianceGLAccountID { get; set; }

        int MaximumFuturePeriodPosting { get; set; }

        string? PhoneNumber { get; set; }

        /// <summary>
        /// PostToGL is a non-nullable bool and so is always either true or false.
        /// </summary>
        bool PostToGL { get; set; }

        TKey? PurchaseDiscountsGLAccountID { get; set; }

        TKey? PurchaseVarianceGLAccountID { get; set; }

        TKey? RetainedEarningsGLAccountID { get; set; }

        TKey? RevenueGLAccountID { get; set; }

        TKey? SalesDiscountGLAccountID { get; set; }

        TKey? SalesTaxExpenseGLAccountID { get; set; }

        TKey? SalesTaxPayableGLAccountID { get; set; }

        string? State { get; set; }

        TKey? SupplierPrepaymentGLAccountID { get; set; }

        TKey? SupplierShippingGLAccountID { get; set; }

        string? Website { get; set; }

        string? ZipCode { get; set; }
    }
}
