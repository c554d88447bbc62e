/*
 * Computes the calendar gap between two dates as years, months and days, counting the end date
 * itself, and formats it as an ISO 8601 style duration such as P1Y2M3D. The constructor does all
 * the work once, subtracting day, month and year fields the way one does by hand and carrying a
 * borrow between them. The getters and ToString only read the stored result.
 */
using System;

namespace App.Validation
{
    internal sealed class DateDifference
    {
        private DateTime startDate;

        private DateTime endDate;

        private int years;

        private int months;

        private int days;

        /// <summary>
        /// Indexed by end month minus one, so each entry is the length of the month before that
        /// month: index 0 gives December's 31 for January, and index 2 holds -1 for February, whose
        /// length depends on the year. Only indices 0 to 11 are read.
        /// </summary>
        private int[] previousMonthDays = new int[]
	    {
		    31,
		    31,
		    -1,
		    31,
		    30,
		    31,
		    30,
		    31,
		    31,
		    30,
		    31,
		    30,
		    31
	    };

        public DateDifference(DateTime start, DateTime end)
        {
            this.startDate = start;
            // Moving the end one day later makes the range inclusive: 2024-01-01 to 2024-01-31
            // becomes Jan 1 to Feb 1, giving 1 month and 0 days.
            this.endDate = end.AddDays(1.0);
            int borrow = 0;
            if (this.startDate.Day > this.endDate.Day)
            {
                borrow = this.previousMonthDays[this.endDate.Month - 1];
            }
            // The February before a March lies in the end date's own year, so that year decides 28
            // or 29.
            if (borrow == -1)
            {
                if (DateTime.IsLeapYear(this.endDate.Year))
                {
                    borrow = 29;
                }
                else
                {
                    borrow = 28;
                }
            }
            if (borrow != 0)
            {
                // Example: Jan 31 to Mar 14, 2023 (end becomes Mar 15): 15 + 28 - 31 = 12 days,
                // with one month carried into the month step.
                this.days = this.endDate.Day + borrow - this.startDate.Day;
                borrow = 1;
            }
            else
            {
                this.days = this.endDate.Day - this.startDate.Day;
            }
            // Example: start November, end February: 2 + 12 - 11 = 3 months, and one year is
            // carried into the year step.
            if (this.startDate.Month + borrow > this.endDate.Month)
            {
                this.months = this.endDate.Month + 12 - (this.startDate.Month + borrow);
                borrow = 1;
            }
            else
            {
                this.months = this.endDate.Month - (this.startDate.Month + borrow);
                borrow = 0;
            }
            // A start date after the end date can make this negative.
            this.years = this.endDate.Year - (this.startDate.Year + borrow);
        }

        public override string ToString()
        {
            string format = "P{0}{1}{2}D";
            string yearsText;
            // Zero or negative years and months are left out, but days are always written, so an
            // empty gap still yields P0D.
            if (this.GetYears() <= 0)
            {
                yearsText = "";
            }
            else
            {
                yearsText = this.GetYears().ToString() + "Y";
            }
            string monthsText;
            if (this.GetMonths() <= 0)
            {
                monthsText = "";
            }
            else
            {
                monthsText = this.GetMonths().ToString() + "M";
            }
            return string.Format(format, new object[]
		    {
			    yearsText,
			    monthsText,
			    this.GetDays().ToString()
		    });
        }

        public int GetYears()
        {
            return this.years;
        }

        public int GetMonths()
        {
            return this.months;
        }

        public int GetDays()
        {
            return this.days;
        }
    }
}
