/*
 * Defines a job's settings and latest state: name, environments, error-email options, and last
 * run, error and schedule times. It inherits IAudit and IScheduleDaily, so implementers also
 * supply their members.
 */
using Talrenia.Common.Calculations;

namespace Talrenia.Common.Models;

public interface IJobStatus<TKey> : IAudit, IScheduleDaily where TKey : struct, IEquatable<TKey>
{
    bool Active { get; set; }
    string ActiveEnvironments { get; set; }
    bool EmailErrors { get; set; }
    string EmailErrorsToAddress { get; set; }
    int IDJobStatus { get; set; }
    string JobName { get; set; }
    DateTime? LastErrorDate { get; set; }
    int? LastJobRunID { get; set; }
    DateTime? LastRun { get; set; }
    DateTime? LastScheduleRun { get; set; }
    string LastStatus { get; set; }
    /// <summary>
    /// Navigation to the IJobRun that LastJobRunID keys; both may be null.
    /// </summary>
    IJobRun<TKey>? LastJobRun { get; set; }
}
