/*
 * Defines a GL distribution header with short and long descriptions, an Active flag and audit
 * stamps; IGLDistributionDetail lines refer to it by key.
 */
namespace Talrenia.Common.Models;

public interface IGLDistributionHeader<TKey> where TKey : struct, IEquatable<TKey>
{
    bool Active { get; set; }
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    string Description { get; set; }
    TKey IDGLDistributionHeader { get; set; }
    string ShortDescription { get; set; }
}
