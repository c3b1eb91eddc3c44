/*
 * Defines a PO header with a PO-to address block and a receive-at address block. Each block can
 * link to a company by key. It also holds payment term, buyer, FOB and shipping codes, status and
 * type codes, supplier order number, tax settings, freight, tax and total amounts, and dates from
 * acceptance through completion.
 */
namespace Talrenia.Common.Models;

public interface IPOHeader<TKey> where TKey : struct, IEquatable<TKey>
{
    DateTime? AcceptedDate { get; set; }
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    string BuyerCode { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    DateTime? CompletedDate { get; set; }
    DateTime? ExpirationDate { get; set; }
    string FOBCode { get; set; }
    decimal FreightTotal { get; set; }
    TKey IDPOHeader { get; set; }
    /// <summary>
    /// OrderDate is the only non-nullable date here; the accepted, completed, expiration and print
    /// dates stay null until set.
    /// </summary>
    DateTime OrderDate { get; set; }
    /// <summary>
    /// PaymentTermID is not nullable, so every PO must hold a payment term key.
    /// </summary>
    TKey PaymentTermID { get; set; }
    string POHeaderStatusSys { get; set; }
    string POHeaderTypeSys { get; set; }
    string POToAddress1 { get; set; }
    string POToAddress2 { get; set; }
    string POToCity { get; set; }
    /// <summary>
    /// Both company keys are Nullable&lt;TKey&gt;, so either address block can be filled in without
    /// naming a company.
    /// </summary>
    TKey? POToCompanyID { get; set; }
    string POToCompanyName { get; set; }
    string POToCountry { get; set; }
    string POToState { get; set; }
    string POToZipCode { get; set; }
    string PrintableNote { get; set; }
    DateTime? PrintDate { get; set; }
    string ReceiveAtAddress1 { get; set; }
    string ReceiveAtAddress2 { get; set; }
    string ReceiveAtCity { get; set; }
    TKey? ReceiveAtCompanyID { get; set; }
    string ReceiveAtCompanyName { get; set; }
    string ReceiveAtCountry { get; set; }
    string ReceiveAtState { get; set; }
    string ReceiveAtZipCode { get; set; }
    string ShippingMethodCode { get; set; }
    string SupplierOrderNumber { get; set; }
    bool TaxExempt { get; set; }
    decimal TaxRate { get; set; }
    decimal TaxTotal { get; set; }
    decimal TotalAmount { get; set; }
}
