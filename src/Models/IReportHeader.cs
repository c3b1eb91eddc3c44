/*
 * Defines a report entry by file name and description, with Deleted and IncludeInReportIndex flags
 * and the IAudit members.
 */
namespace Talrenia.Common.Models;

public interface IReportHeader<TKey> : IAudit where TKey : struct, IEquatable<TKey>
{
    bool Deleted { get; set; }
    string Description { get; set; }
    string FileName { get; set; }
    TKey IDReportHeader { get; set; }
    bool IncludeInReportIndex { get; set; }
}
