/*
 * Checks DateCalculations through a local Schedule that implements IScheduleDaily with a start, an
 * interval name, a frequency, an optional daily time window and one flag per weekday. Most
 * expected values come from DateTime.Now or DateTime.Today, so the tests assert ranges, minutes or
 * whole days rather than fixed instants. Calls that could step forever on bad input run through
 * Task.Run with a five-second wait, so a hang fails the test instead of stalling the run.
 */
using Talrenia.Common.Calculations;

namespace Talrenia.Common.Tests.Calculations;

public class DateCalculationsTests
{
    class Schedule : IScheduleDaily
    {
        public DateTime? StartDateTime { get; set; }
        public DateTime? NextScheduledRun { get; set; }
        public string Interval { get; set; } = null!;
        public int? Frequency { get; set; }
        public TimeSpan? DailyStartTime { get; set; }
        public TimeSpan? DailyEndTime { get; set; }
        public bool Monday { get; set; }
        public bool Tuesday { get; set; }
        public bool Wednesday { get; set; }
        public bool Thursday { get; set; }
        public bool Friday { get; set; }
        public bool Saturday { get; set; }
        public bool Sunday { get; set; }
    }

    readonly DateCalculations calc = new();

    [Fact]
    public void CalculateNextRun_StepsAPastScheduleToTheFirstRunAfterNow()
    {
        var now = DateTime.Now;
        // Hourly runs anchored at 00:10 three days ago: if now is 14:37, the next run is 15:10,
        // which lies within the coming hour and keeps minute 10.
        var next = calc.CalculateNextRun(new Schedule { StartDateTime = now.Date.AddDays(-3).AddMinutes(10), Interval = "Hour", Frequency = 1 });

        Assert.InRange(next, now, now.AddHours(1));
        Assert.Equal(10, next.Minute);

        var future = now.AddDays(2);
        // A NextScheduledRun that is already in the future comes back unchanged.
        Assert.Equal(future, calc.CalculateNextRun(new Schedule { StartDateTime = now.AddDays(-1), NextScheduledRun = future, Interval = "Hour", Frequency = 1 }));
    }

    [Fact]
    public void CalculateNextRun_NeedsStartIntervalAndFrequency()
    {
        // Each of the three required fields, when missing, gives an ArgumentNullException naming
        // that field.
        Assert.Equal("StartDateTime", Assert.Throws<ArgumentNullException>(() => calc.CalculateNextRun(new Schedule { Interval = "Day", Frequency = 1 })).ParamName);
        Assert.Equal("Interval", Assert.Throws<ArgumentNullException>(() => calc.CalculateNextRun(new Schedule { StartDateTime = DateTime.Now, Frequency = 1 })).ParamName);
        Assert.Equal("Frequency", Assert.Throws<ArgumentNullException>(() => calc.CalculateNextRun(new Schedule { StartDateTime = DateTime.Now, Interval = "Day" })).ParamName);

        // Zero frequencies, and the Year interval, which CalculateFrequencyMinutes turns into 0
        // minutes, must end in ArgumentOutOfRangeException rather than a step loop that never
        // ends.
        foreach (var (interval, frequency) in new[] { ("Hour", 0), ("Month", 0), ("Year", 1) })
        {
            var run = Task.Run(() => calc.CalculateNextRun(new Schedule { StartDateTime = DateTime.Now.AddDays(-1), Interval = interval, Frequency = frequency }));
            // ContinueWith yields a task that completes whether the run faulted or not, so Wait
            // only reports whether it ended in time; the fault is then read as the inner exception
            // of the task's AggregateException.
            Assert.True(((Task)run).ContinueWith(_ => { }).Wait(TimeSpan.FromSeconds(5)), $"CalculateNextRun did not return for {frequency} {interval}");
            Assert.IsType<ArgumentOutOfRangeException>(run.Exception?.InnerException);
        }
    }

    [Fact]
    public void CalculateNextRun_MovesToATickedWeekday()
    {
        // Only the weekday three days ahead is ticked, set through the property named after its
        // DayOfWeek; with daily steps from a midnight start, the expected run is that day's
        // midnight.
        var target = DateTime.Today.AddDays(3);
        var schedule = new Schedule { StartDateTime = DateTime.Today.AddDays(-10), Interval = "Day", Frequency = 1 };
        typeof(Schedule).GetProperty(target.DayOfWeek.ToString())!.SetValue(schedule, true);

        Assert.Equal(target, calc.CalculateNextRun(schedule));
    }

    [Fact]
    public void CalculateNextRun_WithADailyWindowAheadOfTheClock_ReturnsARunInsideIt()
    {
        var now = DateTime.Now;
        // The window opens 30 minutes after the current minute and lasts 50; if it would cross
        // midnight it moves to 00:30 to 01:20, so at 23:50 the start of 24:20 becomes 00:30.
        var start = new TimeSpan(now.Hour, now.Minute, 0).Add(TimeSpan.FromMinutes(30));
        if (start.Add(TimeSpan.FromMinutes(50)) >= TimeSpan.FromDays(1))
            start = TimeSpan.FromMinutes(30);
        var end = start.Add(TimeSpan.FromMinutes(50));
        var schedule = new Schedule { StartDateTime = now.Date.AddDays(-3), Interval = "Hour", Frequency = 1, DailyStartTime = start, DailyEndTime = end };

        var run = Task.Run(() => calc.CalculateNextRun(schedule));
        Assert.True(run.Wait(TimeSpan.FromSeconds(5)), "CalculateNextRun did not return");

        Assert.True(run.Result > now);
        Assert.InRange(run.Result.TimeOfDay, start, end);
    }

    [Fact]
    public void NextDayStart_MovesRunsOutsideTheWindow()
    {
        // With an 08:00 to 17:00 window, 06:30 moves to 08:00 the same day, 18:00 moves to 08:00
        // the next day, and 12:00 stays; a start with no end throws ArgumentNullException.
        var window = new Schedule { DailyStartTime = new TimeSpan(8, 0, 0), DailyEndTime = new TimeSpan(17, 0, 0) };
        var day = new DateTime(2026, 3, 10);

        Assert.Equal(day.AddHours(8), calc.NextDayStart(window, day.AddHours(6.5)));
        Assert.Equal(day.AddDays(1).AddHours(8), calc.NextDayStart(window, day.AddHours(18)));
        Assert.Equal(day.AddHours(12), calc.NextDayStart(window, day.AddHours(12)));
        Assert.Throws<ArgumentNullException>(() => calc.NextDayStart(new Schedule { DailyStartTime = TimeSpan.Zero }, day));
    }

    [Fact]
    public void DayOK_AllowsEveryDayWhenNoneIsTicked()
    {
        var monday = new DateTime(2026, 3, 9);

        // With no weekday ticked every day passes; once Monday is ticked, only a Monday passes.
        Assert.True(calc.DayOK(new Schedule(), monday.AddDays(1)));
        Assert.True(calc.DayOK(new Schedule { Monday = true }, monday));
        Assert.False(calc.DayOK(new Schedule { Monday = true }, monday.AddDays(1)));
    }

    [Fact]
    public void CalculateFrequencyMinutes_PerInterval()
    {
        // Minutes per unit are Minute 1, Hour 60 (2 gives 120), Day 1440 (2 gives 2880) and Week
        // 10080; Month uses the length of the month that starts today, and Year yields 0.
        Assert.Equal(5, calc.CalculateFrequencyMinutes(5, "Minute"));
        Assert.Equal(120, calc.CalculateFrequencyMinutes(2, "Hour"));
        Assert.Equal(2880, calc.CalculateFrequencyMinutes(2, "Day"));
        Assert.Equal(10080, calc.CalculateFrequencyMinutes(1, "Week"));
        Assert.Equal((long)(DateTime.Today.AddMonths(1) - DateTime.Today).TotalMinutes, calc.CalculateFrequencyMinutes(1, "Month"));
        Assert.Equal(0, calc.CalculateFrequencyMinutes(3, "Year"));
    }
}
