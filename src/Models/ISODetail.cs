/*
 * Defines one SO line with item, description, quantity, unit cost, regular and discounted prices,
 * tax rate and exemption, pick and printable notes, type code and line number, keyed to its SO
 * header.
 */
namespace Talrenia.Common.Models;

public interface ISODetail<TKey> where TKey : struct, IEquatable<TKey>
{
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    decimal DiscountedPrice { get; set; }
    TKey IDSODetail { get; set; }
    string ItemDescription { get; set; }
    TKey ItemMasterID { get; set; }
    int LineNumber { get; set; }
    /// <summary>
    /// NeedBy and PromisedBy are nullable here, unlike on IPODetail, so an SO line may omit both
    /// dates.
    /// </summary>
    DateTime? NeedBy { get; set; }
    string PickNote { get; set; }
    string PrintableNote { get; set; }
    DateTime? PromisedBy { get; set; }
    decimal Quantity { get; set; }
    decimal RegularPrice { get; set; }
    string SODetailTypeSys { get; set; }
    TKey SOHeaderID { get; set; }
    bool TaxExempt { get; set; }
    decimal TaxRate { get; set; }
    decimal UnitCost { get; set; }
    string UnitOfMeasureCode { get; set; }
}
