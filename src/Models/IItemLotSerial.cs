/*
 * Defines a lot or serial record under an item location, holding a lot number, a serial number, a
 * decimal quantity and audit stamps.
 */
namespace Talrenia.Common.Models;


public interface IItemLotSerial<TKey> where TKey : struct, IEquatable<TKey>
{
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    TKey IDItemLotSerial { get; set; }
    TKey ItemLocationID { get; set; }
    string LotNumber { get; set; }
    decimal Quantity { get; set; }
    string SerialNumber { get; set; }
}
