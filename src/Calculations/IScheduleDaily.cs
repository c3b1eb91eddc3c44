/*
 * Adds a daily time window and weekday flags; the window is used only when both times are set.
 */
namespace Talrenia.Common.Calculations
{
    public interface IScheduleDaily : ISchedule
    {
        TimeSpan? DailyStartTime { get; set; }

        TimeSpan? DailyEndTime { get; set; }

        bool Monday { get; set; }

        bool Tuesday { get; set; }

        bool Wednesday { get; set; }

        bool Thursday { get; set; }

        bool Friday { get; set; }

        bool Saturday { get; set; }

        bool Sunday { get; set; }
    }
}
