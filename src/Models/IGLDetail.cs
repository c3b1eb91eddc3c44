/*
 * Defines one GL detail line: an amount posted to a GL account under a header. It carries audit
 * stamps, plus both the header key and an IGLHeader navigation property.
 */
namespace Talrenia.Common.Models;

public interface IGLDetail<TKey> where TKey : struct, IEquatable<TKey>
{
    IGLHeader<TKey> GLHeader { get; set; }
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    decimal Amount { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    TKey GLAccountID { get; set; }
    string GLDetailTypeSys { get; set; }
    TKey GLHeaderID { get; set; }
    TKey IDGLDetail { get; set; }
}
