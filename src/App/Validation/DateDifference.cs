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

        private int[] monthDays = new int[]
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
            this.endDate = end.AddDays(1.0);
            int num = 0;
            if (this.startDate.Day > this.endDate.Day)
            {
                num = this.monthDays[this.endDate.Month - 1];
            }
            if (num == -1)
            {
                if (DateTime.IsLeapYear(this.endDate.Year))
                {
                    num = 29;
                }
                else
                {
                    num = 28;
                }
            }
            if (num != 0)
            {
                this.days = this.endDate.Day + num - this.startDate.Day;
                num = 1;
            }
            else
            {
                this.days = this.endDate.Day - this.startDate.Day;
            }
            if (this.startDate.Month + num > this.endDate.Month)
            {
                this.months = this.endDate.Month + 12 - (this.startDate.Month + num);
                num = 1;
            }
            else
            {
                this.months = this.endDate.Month - (this.startDate.Month + num);
                num = 0;
            }
            this.years = this.endDate.Year - (this.startDate.Year + num);
        }

        public override string ToString()
        {
            string format = "P{0}{1}{2}D";
            string yearsText;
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
