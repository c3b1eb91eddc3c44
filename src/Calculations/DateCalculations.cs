/*
 * Works out when a recurring schedule should next run. CalculateNextRun starts from the stored
 * next run, or else the start time. If that is already past, it drops the seconds and steps
 * forward by Frequency units of Interval until the result is not before now.
 * CalculateFrequencyMinutes gives the step in minutes, both for the zero-step guard and for the
 * minute, hour and day steps. For IScheduleDaily schedules, every step is also pushed into the
 * daily time window and onto an allowed weekday.
 */
namespace Talrenia.Common.Calculations
{
    public class DateCalculations
    {
        /// <summary>
        /// Returns 0 for an unknown Interval. Month measures real months from today, so a 31-day
        /// span gives 44640, while Day with Frequency 2 gives 2 * 60 * 24 = 2880.
        /// </summary>
        public virtual long CalculateFrequencyMinutes(int Frequency, string Interval)
        {
            long Minutes = 0;
            if (Interval == "Month")
                Minutes = (long)(DateTime.Today.AddMonths(Frequency) - DateTime.Today).TotalMinutes;
            else
                Minutes = Interval switch
                {
                    "Minute" => Frequency,
                    "Hour" => Frequency * 60,
                    "Day" => Frequency * 60 * 24,
                    "Week" => Frequency * 60 * 24 * 7,
                    _ => Minutes
                };

            return Minutes;
        }

        /// <summary>
        /// The loop runs at least once, so a past value always moves at least one step. Example:
        /// start 09:00:30, hourly, now 11:15: it normalizes to 09:00, then steps to 10:00, 11:00
        /// and 12:00, and returns 12:00.
        /// </summary>
        public virtual DateTime CalculateNextRun(ISchedule j)
        {
            ArgumentNullException.ThrowIfNull(j, "j");
            ArgumentNullException.ThrowIfNull(j.StartDateTime, "StartDateTime");
            ArgumentNullException.ThrowIfNull(j.Interval, "Interval");
            ArgumentNullException.ThrowIfNull(j.Frequency, "Frequency");

            DateTime nextRun = j.NextScheduledRun ?? j.StartDateTime.Value;
            string interval = j.Interval;
            int Frequency = j.Frequency.Value;

            // A future value is returned as stored, with no second truncation or daily-window
            // adjustment.
            if (nextRun > DateTime.Now)
            {
                return nextRun;
            }

            // A step of no time, or one back in time, would never reach now.
            if (CalculateFrequencyMinutes(Frequency, interval) <= 0)
                throw new ArgumentOutOfRangeException("Frequency", "Frequency and Interval give no step forward.");

            //Normalize Nextrun to Seconds = "00"
            nextRun = new DateTime(nextRun.Year, nextRun.Month, nextRun.Day, nextRun.Hour, nextRun.Minute, 0);

            do
            {
                nextRun = CalculateNextRunInterval(interval, Frequency, nextRun);

                // The daily adjustment runs inside the loop, so the loop's test against now sees
                // the adjusted time.
                if (j is IScheduleDaily scheduleDaily)
                {
                    nextRun = CalculateNextRunDaily(nextRun, scheduleDaily);
                }
            } while (nextRun < DateTime.Now);
            return nextRun;
        }

        /// <summary>
        /// Month and Week use calendar arithmetic. AddMonths clamps to the month's last day, so the
        /// 31st plus one month can land on the 28th, 29th or 30th.
        /// </summary>
        protected virtual DateTime CalculateNextRunInterval(string Interval, int Frequency, DateTime nextRun)
        {
            if (Interval == "Month")
            {
                nextRun = nextRun.AddMonths(Frequency);
            }
            else if (Interval == "Week")
            {
                nextRun = nextRun.AddDays(7 * Frequency);
            }
            else
            {
                long Add = CalculateFrequencyMinutes(Frequency, Interval);
                nextRun = nextRun.AddMinutes(Add);
            }

            return nextRun;
        }

        /// <summary>
        /// The window applies only when both times are set. The weekday search gives up after 10
        /// days and returns the last date tried.
        /// </summary>
        protected virtual DateTime CalculateNextRunDaily(DateTime nextRun, IScheduleDaily scheduleDaily)
        {
            if (scheduleDaily.DailyStartTime != null && scheduleDaily.DailyEndTime != null)
            {
                nextRun = NextDayStart(scheduleDaily, nextRun);
            }

            int breakCounter = 10;
            while (!DayOK(scheduleDaily, nextRun) && breakCounter > 0)
            {
                nextRun = nextRun.AddDays(1);
                breakCounter--;
            }

            return nextRun;
        }

        /// <summary>
        /// Tests nextRun's time of day: before the start time the run moves to the start time that
        /// day, after the end time it moves to the start time the next day.
        /// </summary>
        public virtual DateTime NextDayStart(IScheduleDaily j, DateTime nextRun)
        {
            ArgumentNullException.ThrowIfNull(j.DailyStartTime, "DailyStartTime");
            ArgumentNullException.ThrowIfNull(j.DailyEndTime, "DailyEndTime");


            // A time exactly at the start or end counts as inside the window. With 08:00–17:00,
            // 17:30 becomes 08:00 the next day.
            if (nextRun.TimeOfDay < j.DailyStartTime)
            {
                nextRun = new DateTime(nextRun.Year, nextRun.Month, nextRun.Day, j.DailyStartTime.Value.Hours, j.DailyStartTime.Value.Minutes, j.DailyStartTime.Value.Seconds);
            }
            else if (nextRun.TimeOfDay > j.DailyEndTime)
            {
                nextRun = new DateTime(nextRun.Year, nextRun.Month, nextRun.Day, j.DailyStartTime.Value.Hours, j.DailyStartTime.Value.Minutes, j.DailyStartTime.Value.Seconds).AddDays(1);
            }

            return nextRun;
        }

        public virtual bool DayOK(IScheduleDaily j, DateTime day)
        {
            // No weekday flags set means every day is allowed.
            if ((j.Monday || j.Tuesday || j.Wednesday || j.Thursday || j.Friday || j.Saturday || j.Sunday) == false)
            {
                return true;
            }
            else
            {
                bool monday = j.Monday && day.DayOfWeek == DayOfWeek.Monday;
                bool tuesday = j.Tuesday && day.DayOfWeek == DayOfWeek.Tuesday;
                bool wednesday = j.Wednesday && day.DayOfWeek == DayOfWeek.Wednesday;
                bool thursday = j.Thursday && day.DayOfWeek == DayOfWeek.Thursday;
                bool friday = j.Friday && day.DayOfWeek == DayOfWeek.Friday;
                bool saturday = j.Saturday && day.DayOfWeek == DayOfWeek.Saturday;
                bool sunday = j.Sunday && day.DayOfWeek == DayOfWeek.Sunday;
                return monday || tuesday || wednesday || thursday || friday || saturday || sunday;
            }
        }
    }
}
