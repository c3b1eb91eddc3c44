/*
 * Defines one run of a report subscription, with start time, optional end time, job status code,
 * status message and the IAudit members.
 */
namespace Talrenia.Common.Models;

public interface IReportSubscriptionTelerikRun<TKey> : IAudit where TKey : struct, IEquatable<TKey>
{
    DateTime? EndDateTime { get; set; }
    TKey IDReportSubscriptionTelerikRun { get; set; }
    string JobStatusSys { get; set; }
    TKey ReportSubscriptionTelerikID { get; set; }
    DateTime StartDateTime { get; set; }
    string StatusMessage { get; set; }
}
