/*
 * Checks how many characters follow the first '.' in a number string and whether that count fits a
 * limit, either the currencyDecimals field or a caller's maximum; a limit of -1 makes both checks
 * throw. Also formats error text.
 */
using System;
using System.Linq;

namespace App.Validation
{
    internal sealed partial class ReportValidator
    {
        /// <summary>
        /// Returns the length of the segment after the first '.', so "12.345" gives 3, and a string
        /// with no '.' gives 0.
        /// </summary>
        private int CountDecimals(string value)
        {
            int decimals = 0;
            if (value.Split('.').Count() > 1)
            {
                decimals = value.Split('.').ToList<string>().ElementAt(1).Length;
            }
            else
            {
                decimals = 0;
            }
            return decimals;
        }

        private bool FitsCurrencyDecimals(string value)
        {
            if (currencyDecimals == -1)
            {
                throw new ArgumentOutOfRangeException(StringPool.GetString(275273));
            }
            bool result;
            // With currencyDecimals 2, "9.99" passes and "9.999" fails.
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

        private bool FitsDecimals(string value, int maxDecimals)
        {
            if (maxDecimals == -1)
            {
                throw new ArgumentOutOfRangeException(StringPool.GetString(275314));
            }
            bool result;
            // A value without '.', such as "5", passes for any limit but -1.
            if (value.Split('.').Count() <= 1 || value.Split('.').ToList<string>().ElementAt(1).Length <= maxDecimals)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// The arguments go into the pooled format string in the order code, message, then
        /// LineBreak.
        /// </summary>
        private string FormatError(string code, string message)
        {
            return string.Format(StringPool.GetString(91639), code, message, ReportValidator.LineBreak);
        }
    }
}
