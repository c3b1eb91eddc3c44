/*
 * Defines one PO line with its item, description, quantity, cost, unit, line number, type code,
 * notes and tax exemption, keyed to its PO header.
 */
namespace Talrenia.Common.Models;

public interface IPODetail<TKey> where TKey : struct, IEquatable<TKey>
{
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    decimal Cost { get; set; }
    TKey IDPODetail { get; set; }
    string ItemDescription { get; set; }
    TKey ItemMasterID { get; set; }
    int LineNumber { get; set; }
    /// <summary>
    /// NeedBy and PromisedBy are not nullable here, unlike on ISODetail, so every PO line must
    /// carry both dates.
    /// </summary>
    DateTime NeedBy { get; set; }
    string PODetailTypeSys { get; set; }
    TKey POHeaderID { get; set; }
    string PrintableNote { get; set; }
    DateTime PromisedBy { get; set; }
    decimal Quantity { get; set; }
    string ReceiptNote { get; set; }
    bool TaxExempt { get; set; }
    string UnitOfMeasureCode { get; set; }
}
