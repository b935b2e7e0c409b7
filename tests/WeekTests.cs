/*
 * Checks ISO 8601 week rules: weeks run Monday to Sunday, and week 1 is the one holding the year's
 * first Thursday, so days near New Year can belong to the neighbouring year. For example,
 * 2026-01-01 is a Thursday, so week 1 of 2026 starts Monday 2025-12-29, and 2026-07-15, 198 days
 * later, lands in week 29.
 */
using System;
using System.Linq;
using Launcher.Common.Utilities;
using Xunit;

namespace Launcher.Tests
{
    public class WeekTests
    {
        [Theory]
        [InlineData("2026-07-15", 29, 2026)]
        [InlineData("2007-12-31", 1, 2008)]  // Monday at year end in the next year's week 1
        [InlineData("2020-12-29", 53, 2020)] // Tuesday whose Friday is in the next year
        [InlineData("2027-01-01", 53, 2026)] // Friday to Sunday in January still in the year before
        [InlineData("2017-01-01", 52, 2016)]
        public void IsoWeekOfDate(string date, int number, int year)
        {
            var day = DateTime.Parse(date);

            Assert.Equal(number, day.ToIsoWeekNumber());
            Assert.Equal(year, day.ToIsoWeekYear());
        }

        [Fact]
        public void WeekOfDateRunsMondayToSunday()
        {
            // The time of day carries over to StartDate and EndDate, but equality and the hash
            // ignore it. Midnight on 2027-01-03 gives an equal week, and Monday 2027-01-04 starts
            // week 1 of 2027.
            var week = new Week(new DateTime(2026, 12, 30, 10, 0, 0));

            Assert.Equal(new DateTime(2026, 12, 28, 10, 0, 0), week.StartDate);
            Assert.Equal(new DateTime(2027, 1, 3, 10, 0, 0), week.EndDate);
            Assert.Equal("53, 2026", week.ToString());
            var sameWeek = new Week(new DateTime(2027, 1, 3));
            Assert.Equal(week, sameWeek);
            Assert.Equal(week.GetHashCode(), sameWeek.GetHashCode());
            Assert.NotEqual(week, new Week(new DateTime(2027, 1, 4)));
        }

        [Fact]
        public void WeeksForYears()
        {
            var weeks = WeekUtilities.GetWeeksForYears(2026);

            Assert.Equal(53, weeks.Count);
            Assert.Equal("1, 2026", weeks.First().ToString());
            Assert.Equal("53, 2026", weeks.Last().ToString());
            // The second argument counts years: 2026 and 2027 give 53 + 52 weeks, and zero years
            // gives none.
            Assert.Equal(105, WeekUtilities.GetWeeksForYears(2026, 2).Count);
            Assert.Empty(WeekUtilities.GetWeeksForYears(2026, 0));
        }
    }
}
