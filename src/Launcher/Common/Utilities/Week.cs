/*
 * Represents the Monday-to-Sunday week that contains a given date, identified by the ISO week
 * number and year of its Monday. Equals and GetHashCode both use that number and year, so Weeks
 * built from any two days of the same week compare equal.
 */
using System;

namespace Launcher.Common.Utilities
{
    public class Week
    {
        /// <summary>
        /// Steps back a day at a time, so a Sunday moves back six days. The time of day of the
        /// input is kept in both dates.
        /// </summary>
        public Week(DateTime date)
        {
            while (date.DayOfWeek != DayOfWeek.Monday)
            {
                date = date.AddDays(-1);
            }
            StartDate = date;
            EndDate = date.AddDays(6);
        }

        public int Number => StartDate.ToIsoWeekNumber();

        public int Year => StartDate.ToIsoWeekYear();

        public DateTime StartDate { get; }

        public DateTime EndDate { get; }

        public override string ToString()
        {
            return $"{Number}, {Year}";
        }

        public override bool Equals(object obj)
        {
            var other = obj as Week;
            if (other == null)
            {
                return false;
            }

            return other.Year == Year && other.Number == Number;
        }

        /// <summary>
        /// Hashes the same number and year that Equals compares, so equal Weeks hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
    }
}
