/*
 * Defines an SO header with separate bill-to and ship-to address blocks, each able to link a
 * company by key. It also holds sales rep and payment term links, customer PO number, FOB and
 * shipping codes, status and type codes, tax settings, freight, tax and total amounts, and
 * lifecycle dates.
 */
namespace Talrenia.Common.Models;

public interface ISOHeader<TKey> where TKey : struct, IEquatable<TKey>
{
    TKey IDSOHeader { get; set; }
    DateTime? AcceptedDate { get; set; }
    string BillToAddress1 { get; set; }
    string BillToAddress2 { get; set; }
    string BillToCity { get; set; }
    TKey? BillToCompanyID { get; set; }
    string BillToCompanyName { get; set; }
    string BillToCountry { get; set; }
    string BillToState { get; set; }
    string BillToZipCode { get; set; }
    DateTime? CompletedDate { get; set; }
    string CustomerPONumber { get; set; }
    DateTime? DueDate { get; set; }
    DateTime? ExpirationDate { get; set; }
    string FOBCode { get; set; }
    decimal FreightTotal { get; set; }
    /// <summary>
    /// Unlike IPOHeader, OrderDate is nullable here and the interface has no audit stamps.
    /// </summary>
    DateTime? OrderDate { get; set; }
    /// <summary>
    /// PaymentTermID is the only non-nullable link; the two company keys and the sales rep key are
    /// Nullable&lt;TKey&gt;.
    /// </summary>
    TKey PaymentTermID { get; set; }
    string PrintableNote { get; set; }
    DateTime? PrintDate { get; set; }
    TKey? SalesRepID { get; set; }
    string ShippingMethodCode { get; set; }
    string ShipToAddress1 { get; set; }
    string ShipToAddress2 { get; set; }
    string ShipToCity { get; set; }
    TKey? ShipToCompanyID { get; set; }
    string ShipToCompanyName { get; set; }
    string ShipToCountry { get; set; }
    string ShipToState { get; set; }
    string ShipToZipCode { get; set; }
    string SOHeaderStatusSys { get; set; }
    string SOHeaderTypeSys { get; set; }
    bool TaxExempt { get; set; }
    decimal TaxRate { get; set; }
    decimal TaxTotal { get; set; }
    decimal TotalAmount { get; set; }
}
