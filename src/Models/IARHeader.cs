/*
 * Declares the get/set properties of an IARHeader entity keyed by TKey, and extends IAudit, so
 * implementers must also provide IAudit's members. Bill-to and ship-to details are held as
 * parallel sets of address strings, each with an optional company key. IDARHeader and
 * PaymentTermID are required keys; every other key is Nullable<TKey>.
 */
using System;

namespace Talrenia.Common.Models
{


    public interface IARHeader<TKey> : IAudit
        where TKey : struct, IEquatable<TKey>
    {
        DateTime? AcceptedDate { get; set; }

        decimal AppliedAmount { get; set; }

        string? ARHeaderStatusSys { get; set; }

        string? ARHeaderTypeSys { get; set; }

        string? BillToAddress1 { get; set; }

        string? BillToAddress2 { get; set; }

        string? BillToCity { get; set; }

        TKey? BillToCompanyID { get; set; }

        string? BillToCompanyName { get; set; }

        string? BillToCountry { get; set; }

        string? BillToState { get; set; }

        string? BillToZipCode { get; set; }

        string? CustomerPONumber { get; set; }

        decimal DiscountAmount { get; set; }

        DateTime? DueDate { get; set; }

        string? FOBCode { get; set; }

        decimal FreightTotal { get; set; }

        TKey IDARHeader { get; set; }

        /// <summary>
        /// InvoiceDate, like every date in this interface, is nullable.
        /// </summary>
        DateTime? InvoiceDate { get; set; }

        TKey PaymentTermID { get; set; }

        string? PrintableNote { get; set; }

        DateTime? PrintDate { get; set; }

        TKey? SalesRepID { get; set; }

        string? ShippingMethodCode { get; set; }

        string? ShipToAddress1 { get; set; }

        string? ShipToAddress2 { get; set; }

        string? ShipToCity { get; set; }

        TKey? ShipToCompanyID { get; set; }

        string? ShipToCompanyName { get; set; }

        string? ShipToCountry { get; set; }

        string? ShipToState { get; set; }

        string? ShipToZipCode { get; set; }

        TKey? SOHeaderID { get; set; }

        bool TaxExempt { get; set; }

        decimal TaxRate { get; set; }

        /// <summary>
        /// TaxTotal, FreightTotal, DiscountAmount and TotalAmount are independently settable
        /// decimals; nothing in the interface computes one from the others.
        /// </summary>
        decimal TaxTotal { get; set; }

        decimal TotalAmount { get; set; }

        DateTime? VoidDate { get; set; }
    }
}
