/*
 * Lists consecutive Weeks covering one or more whole ISO week years.
 */
using System;
using System.Collections.Generic;

namespace Launcher.Common.Utilities
{
    public class WeekUtilities
    {
        public static List<Week> GetWeeksForYears(int year, int numberOfYears = 1)
        {
            var result = new List<Week>();

            // January 4 always lies in ISO week 1, so the first Week added is week 1 of the year.
            var date = new DateTime(year, 1, 4);
            while (date.ToIsoWeekYear() < year + numberOfYears)
            {
                result.Add(new Week(date));

                date = date.AddDays(7);
            }

            return result;
        }
    }
}
