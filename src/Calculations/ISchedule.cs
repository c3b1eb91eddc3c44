/*
 * Recurrence settings; CalculateNextRun throws if StartDateTime, Interval or Frequency is null.
 */
namespace Talrenia.Common.Calculations
{
    public interface ISchedule
    {
        DateTime? StartDateTime { get; set; }

        DateTime? NextScheduledRun { get; set; }

        string Interval { get; set; }

        int? Frequency { get; set; }
    }
}
