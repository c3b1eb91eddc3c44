/*
 * Defines a maintenance page entry with a table name, display name, category, code page, integer
 * Sequence and an OnlyEditDescription flag.
 */
namespace Talrenia.Common.Models;

public interface IMaintenancePage<TKey> where TKey : struct, IEquatable<TKey>
{
    string Category { get; set; }
    string CodePage { get; set; }
    string DisplayName { get; set; }
    TKey IDMaintenancePage { get; set; }
    bool OnlyEditDescription { get; set; }
    int Sequence { get; set; }
    string TableName { get; set; }
}
