/*
 * Defines one job run with start time, optional end time, status key and code, a message and the
 * IAudit members.
 */
namespace Talrenia.Common.Models;

public interface IJobRun<TKey> : IAudit where TKey : struct, IEquatable<TKey>
{
    DateTime? EndDateTime { get; set; }
    int IDJobRun { get; set; }
    int JobStatusID { get; set; }
    string JobStatusSys { get; set; }
    DateTime StartDateTime { get; set; }
    string StatusMessage { get; set; }
}
