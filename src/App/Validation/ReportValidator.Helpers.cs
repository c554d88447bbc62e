using System;
using System.Linq;

namespace App.Validation
{
    internal sealed partial class ReportValidator
    {
        private int CountDecimals(string value)
        {
            int length = 0;
            if (value.Split('.').Count() > 1)
            {
                length = value.Split('.').ToList<string>().ElementAt(1).Length;
            }
            else
            {
                length = 0;
            }
            return length;
        }

        private bool FitsCurrencyDecimals(string value)
        {
            if (currencyDecimals == -1)
            {
                throw new ArgumentOutOfRangeException(StringPool.GetString(275273));
            }
            bool result;
            if (value.Split('.').Count() <= 1 || value.Split('.').ToList<string>().ElementAt(1).Length <= currencyDecimals)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        private bool FitsDecimals(string value, int limit)
        {
            if (limit == -1)
            {
                throw new ArgumentOutOfRangeException(StringPool.GetString(275314));
            }
            bool result;
            if (value.Split('.').Count() <= 1 || value.Split('.').ToList<string>().ElementAt(1).Length <= limit)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        private string FormatError(string value, string label)
        {
            return string.Format(StringPool.GetString(91639), value, label, ReportValidator.LineBreak);
        }
    }
}
