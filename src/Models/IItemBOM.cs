/*
 * Defines one BOM line linking a parent item master to a child item master by key, with a decimal
 * quantity, an integer Sequence and audit stamps.
 */
namespace Talrenia.Common.Models;

public interface IItemBOM<TKey> where TKey : struct, IEquatable<TKey>
{
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    TKey ChildItemMasterID { get; set; }
    TKey IDItemBOM { get; set; }
    TKey ParentItemMasterID { get; set; }
    decimal Quantity { get; set; }
    int Sequence { get; set; }
}
