/*
 * Defines a print queue entry for a client printer with document type, copy count, paper source,
 * status text and IAudit members.
 */
namespace Talrenia.Common.Models;

public interface IPrintQueue<TKey> : IAudit where TKey : struct, IEquatable<TKey>
{
    short Copies { get; set; }
    string DocumentType { get; set; }
    TKey IDPrintQueue { get; set; }
    string PaperSource { get; set; }
    TKey PrintClientPrinterID { get; set; }
    string Status { get; set; }
}
