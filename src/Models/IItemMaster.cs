/*
 * Defines an item master record with its identity and classification codes, and its average, last
 * and standard costs. It also holds a standard price, reorder quantity, safety stock and weight,
 * plus flags for freight, purchasing, selling, stocking and tax, with audit stamps.
 */
namespace Talrenia.Common.Models;


public interface IItemMaster<TKey> where TKey : struct, IEquatable<TKey>
{
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    decimal AverageCost { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    /// <summary>
    /// Nullable&lt;TKey&gt;, so an item may have no default supplier company at all.
    /// </summary>
    TKey? DefaultSupplierCompanyID { get; set; }
    bool FreightItem { get; set; }
    TKey IDItemMaster { get; set; }
    string ItemDescription { get; set; }
    string ItemGroupCode { get; set; }
    string ItemNumber { get; set; }
    string ItemTypeCode { get; set; }
    decimal LastCost { get; set; }
    string LotSerialTypeSys { get; set; }
    bool Purchasable { get; set; }
    decimal ReorderQuantity { get; set; }
    decimal SafetyStock { get; set; }
    bool Sellable { get; set; }
    decimal StandardCost { get; set; }
    decimal StandardPrice { get; set; }
    bool Stocking { get; set; }
    bool Taxable { get; set; }
    string UnitOfMeasureCode { get; set; }
    string UPC { get; set; }
    decimal Weight { get; set; }
}
