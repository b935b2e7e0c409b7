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
            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        public static int ToIsoWeekYear(this DateTime date)
        {
            var day = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(date);
            // Moves to the Thursday of the date's Monday-to-Sunday week.
            date = date.AddDays(3 - ((int)day + 6) % 7);

            // An ISO week belongs to the year of its Thursday, so the first days of January can
            // count toward the year before and the last days of December toward the next.
            return date.Year;
        }
    }
}
