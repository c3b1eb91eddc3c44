/*
 * Defines a GL period with string fiscal year and fiscal period, optional start and end dates, a
 * Closed flag, a description and audit stamps.
 */
namespace Talrenia.Common.Models;

public interface IGLPeriod<TKey> where TKey : struct, IEquatable<TKey>
{
    DateTime? AddDate { get; set; }
    string AddUser { get; set; }
    DateTime? ChangeDate { get; set; }
    string ChangeUser { get; set; }
    bool Closed { get; set; }
    string Description { get; set; }
    DateTime? EndDate { get; set; }
    string FiscalPeriod { get; set; }
    string FiscalYear { get; set; }
    TKey IDGLPeriod { get; set; }
    DateTime? StartDate { get; set; }
}
