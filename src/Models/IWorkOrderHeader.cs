/*
 * Defines a work order header with quantity, issue location, and receipt store, location and bin.
 * It also holds status code, comments, and dates from need-by and start through acceptance and
 * completion, with audit stamps.
 */
namespace Talrenia.Common.Models;

public interface IWorkOrderHeader<TKey> where TKey : struct, IEquatable<TKey>
{
    DateTime? Accepted { get; set; }
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    string Comments { get; set; }
    DateTime? Completed { get; set; }
    TKey IDWorkOrderHeader { get; set; }
    string IssueLocationCode { get; set; }
    /// <summary>
    /// ItemMasterID and SOHeaderID are both Nullable&lt;TKey&gt;, so a work order need not name an
    /// item or an SO header.
    /// </summary>
    TKey? ItemMasterID { get; set; }
    DateTime? NeedBy { get; set; }
    decimal Quantity { get; set; }
    string ReceiptBin { get; set; }
    string ReceiptLocationCode { get; set; }
    string ReceiptStore { get; set; }
    TKey? SOHeaderID { get; set; }
    DateTime? StartDate { get; set; }
    string WorkOrderHeaderStatusSys { get; set; }
}
