/*
 * Declares a scheduled report subscription record, generic over a value-type key, with email
 * content, output format, active environments and fields tracking the last run, last schedule run,
 * status and error.
 */
using System;
using Talrenia.Common.Calculations;
using Talrenia.Common.Models;

namespace Talrenia.TelerikReporting.Models
{
    /// <summary>
    /// Inherits both audit and schedule members, so implementers must supply those alongside the
    /// subscription fields.
    /// </summary>
    public interface IReportSubscriptionTelerik<TKey> : IAudit, ISchedule where TKey : struct, IEquatable<TKey>
    {
        bool Active { get; set; }
        string ActiveEnvironments { get; set; }
        /// <summary>
        /// The struct constraint on TKey is what allows these nullable TKey? properties, which may
        /// stay empty.
        /// </summary>
        TKey? ContactID { get; set; }
        string EmailBody { get; set; }
        string EmailBodyWithTags { get; set; }
        string EmailSubject { get; set; }
        string Format { get; set; }
        TKey IDReportSubscriptionTelerik { get; set; }
        DateTime? LastErrorDate { get; set; }
        TKey? LastReportSubscriptionTelerikRunID { get; set; }
        DateTime? LastRun { get; set; }
        DateTime? LastScheduleRun { get; set; }
        string LastStatus { get; set; }
        string ReportName { get; set; }
    }
}
