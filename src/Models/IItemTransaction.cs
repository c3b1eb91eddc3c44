/*
 * Defines an item quantity movement with cost and a transaction type code. It is tied to its item
 * master and, where set, to a location, a lot or serial record, a parent transaction and an AR
 * header.
 */
namespace Talrenia.Common.Models;

public interface IItemTransaction<TKey> where TKey : struct, IEquatable<TKey>
{
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    TKey? ARHeaderID { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    TKey IDItemTransaction { get; set; }
    TKey? ItemLocationID { get; set; }
    TKey? ItemLotSerialID { get; set; }
    TKey ItemMasterID { get; set; }
    string ItemTransactionTypeSys { get; set; }
    TKey? ParentID { get; set; }
    decimal Quantity { get; set; }
    /// <summary>
    /// RecordID and TableName pair a row key with a table name.
    /// </summary>
    TKey RecordID { get; set; }
    string TableName { get; set; }
    Guid? TemporaryGUID { get; set; }
    decimal TransactionCost { get; set; }
    /// <summary>
    /// TransactionDate is not nullable, unlike the audit dates, so every transaction carries a
    /// date.
    /// </summary>
    DateTime TransactionDate { get; set; }
}
