using System;
using System.Globalization;

namespace Launcher.Common.Utilities
{
    public static class DateExtensions
    {
        public static int ToIsoWeekNumber(this DateTime date)
        {
            var day = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(date);
            // GetWeekOfYear with FirstFourDayWeek misnumbers a Monday to Wednesday at year end;
            // moving three days ahead keeps the same ISO week but reaches its Thursday-or-later
            // side, e.g. Monday 2007-12-31 reads as week 1.
            if (day >= DayOfWeek.Monday && day <= DayOfWeek.Wednesday)
            {
                date = date.AddDays(3);
            }

            // Return the week of our adjusted day
            var weekOfYear = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            return weekOfYear;
        }

        public static int ToIsoWeekYear(this DateTime date)
        {
            var day = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(date);
            if (day >= DayOfWeek.Monday && day <= DayOfWeek.Wednesday)
            {
                date = date.AddDays(3);
            }

            // Year of the shifted date, so a Monday to Wednesday that falls in the next year's
            // week 1 counts toward that year.
            return date.Year;
        }
    }
}
