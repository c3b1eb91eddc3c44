/*
 * Defines one line of a physical inventory under ItemPhysicalID, naming the item, its location and
 * a physical quantity, with Counted, Approved and PostedDate markers.
 */
namespace Talrenia.Common.Models;

public interface IItemPhysicalDetail<TKey> where TKey : struct, IEquatable<TKey>
{
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    bool Approved { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    bool Counted { get; set; }
    TKey IDItemPhysicalDetail { get; set; }
    TKey ItemLocationID { get; set; }
    /// <summary>
    /// Nullable&lt;TKey&gt;, so a line may name no lot or serial record.
    /// </summary>
    TKey? ItemLotSerialID { get; set; }
    TKey ItemMasterID { get; set; }
    TKey ItemPhysicalID { get; set; }
    decimal PhysicalQuantity { get; set; }
    DateTime? PostedDate { get; set; }
}
