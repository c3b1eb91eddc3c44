/*
 * Defines a stored report file with its raw bytes, integer size, name, own and parent URI, and
 * created and modified times.
 */
namespace Talrenia.Common.Models;

public interface IReportFile<TKey> where TKey : struct, IEquatable<TKey>
{
    byte[] Bytes { get; set; }
    DateTime CreatedOn { get; set; }
    TKey IDReportFile { get; set; }
    DateTime ModifiedOn { get; set; }
    string Name { get; set; }
    string ParentUri { get; set; }
    int Size { get; set; }
    string Uri { get; set; }
}
