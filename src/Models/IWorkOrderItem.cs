/*
 * Defines one item line under a work order header, holding separate decimal quantities needed and
 * issued for an item master, with audit stamps.
 */
namespace Talrenia.Common.Models;

public interface IWorkOrderItem<TKey> where TKey : struct, IEquatable<TKey>
{
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    TKey IDWorkOrderItem { get; set; }
    TKey ItemMasterID { get; set; }
    decimal QuantityIssued { get; set; }
    decimal QuantityNeeded { get; set; }
    TKey WorkOrderHeaderID { get; set; }
}
