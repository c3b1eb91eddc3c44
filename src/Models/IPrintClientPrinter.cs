/*
 * Defines a named printer on a print client, with an Active flag, the client key and an
 * IPrintClient navigation property.
 */
namespace Talrenia.Common.Models;

public interface IPrintClientPrinter<TKey> where TKey : struct, IEquatable<TKey>
{
    bool Active { get; set; }
    TKey IDPrintClientPrinter { get; set; }
    TKey PrintClientID { get; set; }
    string PrinterName { get; set; }
    IPrintClient<TKey> PrintClient { get; set; }
}
