/*
 * Defines one integer-numbered version of a report header's binary data, with the IAudit members.
 */
namespace Talrenia.Common.Models;

public interface IReportVersion<TKey> : IAudit where TKey : struct, IEquatable<TKey>
{
    byte[] BinaryData { get; set; }
    TKey IDReportVersion { get; set; }
    TKey ReportHeaderID { get; set; }
    int Version { get; set; }
}
