/*
 * Exercises the Spring utility helpers in-process: type conversion, calendar time slices, pinyin
 * initials, event clearing, a LINQ-queryable list and loading assemblies from the program folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Spring;
using Spring.Collections;
using Spring.Date;
using Spring.Reflect;
using Spring.Util;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class SpringUtilTests
    {
        [Theory]
        [InlineData("7", 7)]
        [InlineData("", null)]
        [InlineData(null, null)]
        public void ChangeTypeToNullableGivesNullForEmptyInput(object input, int? expected)
        {
            // Both the empty string and null convert to null for a nullable target.
            Assert.Equal(expected, Converters.ChangeType<int?>(input));
        }

        [Fact]
        public void EnumsConvertThroughTheirUnderlyingType()
        {
            Assert.Equal(DayOfWeek.Wednesday, Converters.To<DayOfWeek>("3"));
            // The Type overload yields a plain int 3 rather than the enum value, because a boxed
            // int never equals DayOfWeek.Wednesday.
            Assert.Equal(3, Converters.ChangeType(3L, typeof(DayOfWeek)));
            Assert.Equal(DayOfWeek.Wednesday, Converters.To<DayOfWeek?>("3"));
        }

        [Fact]
        public void ChangeEnumerableTypeMapsDbNullAndEmptyToDefault()
        {
            // DBNull and "" become default(int) = 0, and the double 4.0 becomes 4.
            Assert.Equal(new[] { 1, 0, 0, 4 }, new object[] { "1", DBNull.Value, "", 4.0 }.ChangeEnumerableType<int>());
        }

        [Fact]
        public void ThisDayRunsFromMidnightTo235959()
        {
            // 2024 is a leap year; the day spans 00:00:00 to 23:59:59, so the next midnight lies
            // outside it.
            var day = new DateTime(2024, 2, 29, 13, 5, 0).GetThisDay();
            Assert.True(day.In(new DateTime(2024, 2, 29)));
            Assert.True(day.In(new DateTime(2024, 2, 29, 23, 59, 59)));
            Assert.False(day.In(new DateTime(2024, 3, 1)));
            Assert.False(day.In(new DateTime(2024, 2, 28, 23, 59, 59)));
            // The minute is truncated: 13:05:30 starts at 13:05:00.
            Assert.Equal(new DateTime(2024, 2, 29, 13, 5, 0), new DateTime(2024, 2, 29, 13, 5, 30).GetThisMinute().Start);
        }

        [Fact]
        public void ThisMonthEndsOnItsLastDay()
        {
            var month = new DateTime(2024, 2, 10).GetThisMonth();
            Assert.Equal(new DateTime(2024, 2, 1), month.Start);
            Assert.Equal(new DateTime(2024, 2, 29, 23, 59, 59), month.End);
            Assert.False(month.In(new DateTime(2024, 3, 1)));
            Assert.Equal(1, month.MonthBetween());
            // Adding one month moves to March, whose end is the last second of the 31st.
            Assert.Equal(new DateTime(2024, 3, 31, 23, 59, 59), month.AddMonth(1).End);
        }

        [Theory]
        [InlineData(2024, 2, 28)]
        [InlineData(2024, 3, 3)]
        public void ThisWeekRunsMondayToSunday(int y, int m, int d)
        {
            // Wednesday 28 Feb and Sunday 3 Mar fall in the same week, so Sunday ends the week
            // rather than starting one.
            var week = new DateTime(y, m, d).GetThisWeek();
            Assert.Equal(new DateTime(2024, 2, 26), week.Start);
            Assert.Equal(new DateTime(2024, 3, 3, 23, 59, 59), week.End);
        }

        [Fact]
        public void ThisYearHoldsItsLastSecond()
        {
            var year = new DateTime(2023, 6, 1).GetThisYear();
            Assert.True(year.In(new DateTime(2023, 12, 31, 23, 59, 59)));
            Assert.False(year.In(new DateTime(2024, 1, 1)));
        }

        [Fact]
        public void SliceSplitsByDayAndCountsItsDays()
        {
            // From 10:00 on 1 Jan to 00:00 on 3 Jan, the split points are start, midnight on 2 Jan
            // and end. Days is 38 h / 24 = 1.58333, which rounds to 1.5833. The HashSet holding
            // one element shows that equal bounds give equal slices and equal hashes.
            var slice = new TimeSlice(new DateTime(2024, 1, 1, 10, 0, 0), new DateTime(2024, 1, 3));
            Assert.Equal(new[] { slice.Start, new DateTime(2024, 1, 2), slice.End }, slice.SpiltByDay());
            var days = slice.GetDays();
            Assert.Equal(2, days.Count);
            Assert.Equal(new Day(new DateTime(2024, 1, 2), new DateTime(2024, 1, 3)), days[1]);
            var week = new DateTime(2024, 2, 28).GetThisWeek().GetDays();
            Assert.Equal(7, week.Count);
            // The week's last Day ends at 23:59:59, the week's own end.
            Assert.Equal(new Day(new DateTime(2024, 3, 3), new DateTime(2024, 3, 3, 23, 59, 59)), week[6]);
            Assert.Equal(new[] { new DateTime(2024, 1, 1), new DateTime(2024, 1, 2) }, slice.GetDaysBetween());
            Assert.Equal(1.5833, slice.Days, 4);
            Assert.Single(new HashSet<TimeSlice> { slice, new TimeSlice(slice.Start, slice.End) });
        }

        [Theory]
        [InlineData("中国人", "zgr")]
        [InlineData("啊", "a")]
        [InlineData("座", "z")]
        [InlineData("亍", "*")]
        [InlineData("中a", "z*")]
        public void PinyinInitialsOfChineseText(string word, string initials)
        {
            // A character the table does not cover, including a Latin letter, gives "*".
            Assert.Equal(initials, SimplePinyin.GetPYWord(word));
        }

        class Publisher
        {
            public event EventHandler Changed;
            public void Raise() => Changed?.Invoke(this, EventArgs.Empty);
        }

        [Fact]
        public void ClearEventDropsEverySubscriberOfTheNamedEvent()
        {
            var publisher = new Publisher();
            int calls = 0;
            publisher.Changed += (s, e) => calls++;
            // An unknown event name is ignored without throwing, so the first Raise still reaches
            // the handler once.
            EventHelper.ClearEvent(publisher, "Missing");
            publisher.Raise();
            EventHelper.ClearEvent(publisher, "Changed");
            publisher.Raise();
            Assert.Equal(1, calls);
        }

        [Fact]
        public void QueryableListAnswersLinqOverItsCurrentContents()
        {
            var list = new QueryableList<int> { 1, 2, 3 };
            // The query is deferred and runs at ToArray, so it sees the 4 added afterwards.
            var typed = list.Cast<int>().Where(x => x > 2);
            list.Add(4);
            Assert.Equal(new[] { 3, 4 }, typed.ToArray());
        }

        [Fact]
        public void LoadAssembliesLoadsTheDllsBesideTheProgram()
        {
            AssemblyHelper.LoadAssemblies();
            var loaded = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name).ToList();
            // A Model.dll is expected among the assemblies beside the test binaries.
            Assert.Contains("Model", loaded);
        }
    }
}
