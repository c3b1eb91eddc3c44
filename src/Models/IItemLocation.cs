/*
 * Defines an item's stock record at one place, identified by store, location code and bin, with a
 * decimal quantity, an Active flag and audit stamps.
 */
namespace Talrenia.Common.Models;

public interface IItemLocation<TKey> where TKey : struct, IEquatable<TKey>
{
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    string Bin { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    TKey IDItemLocation { get; set; }
    TKey ItemMasterID { get; set; }
    string LocationCode { get; set; }
    decimal Quantity { get; set; }
    string Store { get; set; }
    bool Active { get; set; }
}
