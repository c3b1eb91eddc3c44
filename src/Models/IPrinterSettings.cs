/*
 * Maps a user name and report type to a client printer and a paper source.
 */
namespace Talrenia.Common.Models;

public interface IPrinterSettings<TKey> where TKey : struct, IEquatable<TKey>
{
    TKey IDPrinterSettings { get; set; }
    string PaperSource { get; set; }
    TKey PrintClientPrinterID { get; set; }
    string ReportType { get; set; }
    string UserName { get; set; }
}
