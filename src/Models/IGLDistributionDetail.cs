/*
 * Defines one line of a GL distribution: a GL account and a decimal percentage, tied to a
 * distribution header by key.
 */
namespace Talrenia.Common.Models;

public interface IGLDistributionDetail<TKey> where TKey : struct, IEquatable<TKey>
{
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    TKey GLAccountID { get; set; }
    /// <summary>
    /// The key is Nullable&lt;TKey&gt; because TKey is a struct, so a line can exist without any
    /// header.
    /// </summary>
    TKey? GLDistributionHeaderID { get; set; }
    TKey IDGLDistributionDetail { get; set; }
    decimal Percentage { get; set; }

}
