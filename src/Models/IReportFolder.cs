/*
 * Defines a report folder with name, own and parent URI, created and modified times, and a
 * HasSubFolders flag.
 */
namespace Talrenia.Common.Models;

public interface IReportFolder<TKey> where TKey : struct, IEquatable<TKey>
{
    DateTime CreatedOn { get; set; }
    bool HasSubFolders { get; set; }
    TKey IDReportFolder { get; set; }
    DateTime ModifiedOn { get; set; }
    string Name { get; set; }
    string ParentUri { get; set; }
    string Uri { get; set; }
}
