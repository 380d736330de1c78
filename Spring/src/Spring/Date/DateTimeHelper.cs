/*
 * Extension methods on DateTime build calendar ranges (day, minute, Monday-based week, month,
 * year) as TimeSlice subclasses. Each range starts at a unit boundary and ends on the unit's last
 * whole second. Further helpers strip the time, format a date, number weeks and round to the
 * nearest midnight. TimeSlice holds a Start/End pair with inclusive membership tests and splits
 * itself into day or minute boundary lists, which GetDays and GetMinutes pair into consecutive
 * sub-slices. The subclasses add named membership checks, and Week, Month and Year add shifting
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Spring.Date
{
    public static class DateTimeHelper
    {
        public static Day GetThisDay(this DateTime date)
        {
            DateTime start = RemoveTime(date);
            // End is the last whole second, so In rejects a time with a fractional second after
            // 23:59:59, such as 23:59:59.500.
            DateTime end = new DateTime(date.Year, date.Month, date.Day, 23, 59, 59);
            return new Day(start, end);
        }
        public static Day GetThisMinute(this DateTime date)
        {
            // The result is a Day spanning hh:mm:00 to hh:mm:59 of the given minute.
            DateTime start = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
            DateTime end = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 59);
            return new Day(start, end);
        }
        public static TimeSlice GetTodayNow(this DateTime date)
        {
            DateTime start = RemoveTime(date);
            // End comes from the current local clock, not from date, so it only lies on date's day
            // when date is today.
            DateTime end = DateTime.Now;
            return new Day(start, end);
        }

        public static Week GetThisWeek(this DateTime date)
        {
            DateTime today = new DateTime(date.Year, date.Month, date.Day);

            // Format "d" yields the enum's number, with Sunday as 0; remapping Sunday to 7 makes
            // the week run Monday to Sunday. Wednesday gives 3, so monday is today minus 2 days;
            // Sunday gives 7, so monday is today minus 6 days.
            int dayOfWeek = Convert.ToInt32(date.DayOfWeek.ToString("d"));
            if (dayOfWeek == 0) dayOfWeek = 7;
            DateTime monday = today.AddDays(1 - dayOfWeek);
            // The week ends at 23:59:59 on Sunday.
            DateTime sunday = monday.AddDays(6).AddHours(23).AddMinutes(59).AddSeconds(59);

            return new Week(monday, sunday);
        }

        public static Month GetThisMonth(this DateTime date)
        {
            DateTime start = new DateTime(date.Year, date.Month, 1);

            // February 2024 gives 29, so that month ends on 29 February at 23:59:59.
            int daysInMonth = DateTime.DaysInMonth(date.Year, date.Month);
            DateTime end = new DateTime(date.Year, date.Month, daysInMonth, 23, 59, 59);

            return new Month(start, end);
        }

        public static Year GetThisYear(this DateTime date)
        {
            DateTime start = new DateTime(date.Year, 1, 1);
            DateTime end = new DateTime(date.Year, 12, 31, 23, 59, 59);
            return new Year(start, end);
        }

        public static DateTime RemoveTime(this DateTime date)
        {

            return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);

        }
        public static string ToFormatString(this DateTime date)
        {

            return date.ToString("yyyy年MM月dd日HH:mm");
        }
        
        public static int WeekOfYear(this DateTime date)
        {
            var culture = CultureInfo.CurrentCulture;
            Calendar calendar = culture.Calendar;
            CalendarWeekRule calendarWeekRule = culture.DateTimeFormat.CalendarWeekRule;
            // Calendar and week rule come from the current culture, but the first day of the week
            // is fixed to Monday, so results can differ between cultures.
            return calendar.GetWeekOfYear(date, calendarWeekRule, DayOfWeek.Monday);
        }


        public static DateTime Round(this DateTime date)
        {
            DateTime start = date.RemoveTime();
            DateTime end = start.AddDays(1);
            TimeSpan span = date - start;
            // Rounds to the nearer midnight. At exactly noon both spans are 12 hours, the strict >
            // fails and the next midnight is returned; 11:59 rounds down to start.
            if ((end - date) > span)
            {
                return start;
            }
            else
            {
                return end;
            }

        }
      

    }

    /// <summary>
    /// Start and End are not checked for order; Start changes after construction only through Add,
    /// while End is publicly settable.
    /// </summary>
    public class TimeSlice
    {
        public DateTime Start { get; private set; }
        public DateTime End { get; set; }
        public TimeSlice(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public bool In(DateTime date)
        {
            // Both bounds are inclusive.
            return date >= Start && date <= End;
        }

        /// <summary>
        /// Shifts this instance in place and returns it, so every holder of this slice sees the
        /// change.
        /// </summary>
        public TimeSlice Add(TimeSpan timespan)
        {
            Start += timespan;
            End += timespan;
            return this;
        }

        public override bool Equals(object obj)
        {

            TimeSlice s = obj as TimeSlice;
            if (s == null)
                return false;
            return (this.Start == s.Start && this.End == s.End);
        }
        public override int GetHashCode()
        {
            return Start.GetHashCode() ^ End.GetHashCode();
        }
        public int MonthBetween()
        {
            int startYear = Start.Year;
            int startMonth = Start.Month;
            int endYear = End.Year;
            int endMonth = End.Month;
            // Counts calendar months touched, both ends inclusive, ignoring the day: 15 Jan 2023
            // to 2 Mar 2023 gives 0*12 + 2 + 1 = 3.
            return (endYear - startYear) * 12 + (endMonth - startMonth) + 1;
        }
        public double Days
        {
            get
            {
                // Fractional; a Day from GetThisDay gives about 0.99999 because End stops at
                // 23:59:59.
                return (End - Start).TotalDays;
            }
        }
        public List<DateTime> GetDaysBetween()
        {
           List<DateTime> results= new List<DateTime>();

            // Yields each midnight from Start's date while strictly before End, so an End exactly
            // at midnight is excluded: 1 Jan 10:00 to 3 Jan 00:00 gives 1 Jan and 2 Jan.
            for (var day= Start.RemoveTime();day< End;day=day.AddDays(1))
            {
                results.Add(day);
            }
            return results;
        }
        /// <summary>
        /// The result starts with Start itself, then each following midnight, and finishes with
        /// End.
        /// </summary>
        public List<DateTime> SpiltByDay()
        {
            List<DateTime> result = new List<DateTime>();
            var now = Start;
            result.Add(now);
            // Truncating after Start is added makes the following steps land on midnights rather
            // than on Start's time of day. If End is not after the next midnight, the list is just
            // Start and End.
            now = now.RemoveTime();
            while (true)
            {
                now = now.AddDays(1);
                if (now >= End)
                {
                    now = End;
                    result.Add(now);
                    break;
                }
                else
                {
                    result.Add(now);
                }
            }
            return result;
        }

        public List<DateTime> SpiltByMinute()
        {
            List<DateTime> result = new List<DateTime>();
            DateTime now = Start;
            result.Add(now);
            while (true)
            {
                // Steps keep Start's seconds, so 10:00:30 to 10:02:00 gives 10:00:30, 10:01:30,
                // 10:02:00, with the last piece cut short at End.
                now = now.AddMinutes(1);
                if (now >= End)
                {
                    now = End;
                    result.Add(now);
                    break;
                }
                else
                {
                    result.Add(now);
                }
            }
            return result;
        }

        public List<Day> GetDays()
        {
            List<DateTime> days = SpiltByDay();
            List<Day> result = new List<Day>();
            // Pairs consecutive boundaries, so N boundaries give N-1 slices; the first and last
            // may be partial days.
            for(var i = 0; i < days.Count - 1; i++)
            {
                result.Add(new Day( days[i], days[i + 1]));
            }
            return result;
        }
        public List<Minute> GetMinutes()
        {
            List<DateTime> minutes = SpiltByMinute();
            List<Minute> result = new List<Minute>();
            // Same pairing over minute boundaries; the first and last minutes may be partial.
            for (var i = 0; i < minutes.Count - 1; i++)
            {
                result.Add(new Minute(minutes[i], minutes[i + 1]));
            }
            return result;
        }
    }

    public class Day : TimeSlice
    {
        public Day(DateTime start, DateTime end)
            : base(start, end)
        {

        }
        public bool InThisDay(DateTime date)
        {
            return In(date);
        }

    }

    public class Minute : TimeSlice
    {

        public Minute(DateTime start, DateTime end)
            : base(start, end)
        {

        }
        public bool InThisMinute(DateTime date)
        {
            return In(date);
        }



    }
    public class Week : TimeSlice
    {
        public Week(DateTime start, DateTime end)
            : base(start, end)
        {

        }
        public bool InThisWeek(DateTime date)
        {
            return In(date);
        }
        public Week AddWeek(double week)
        {
            // Fractional weeks are accepted. A new Week is returned, whereas Add shifts the slice
            // in place.
            DateTime start = this.Start.AddDays(week * 7);
            DateTime end = this.End.AddDays(week * 7);
            return new Week(start, end);
        }



    }
    public class Month : TimeSlice
    {
        public Month(DateTime start, DateTime end)
            : base(start, end)
        {

        }
        public bool InThisMonth(DateTime date)
        {
            return In(date);
        }
        public Month AddMonth(int month)
        {
            // Re-derives the month from the shifted Start, so End lands on the new month's last
            // day: moving January by 1 ends on 28 or 29 February.
            return this.Start.AddMonths(month).GetThisMonth();
        }
    }
    public class Year : TimeSlice
    {
        public Year(DateTime start, DateTime end)
            : base(start, end)
        {

        }
        public bool InThisYear(DateTime date)
        {
            return In(date);
        }
        public Year AddYear(int years)
        {
            // Both ends shift by whole years; 31 December exists in every year, so End keeps its
            // day.
            return new Year(this.Start.AddYears(years), this.End.AddYears(years));
        }
    }
}
