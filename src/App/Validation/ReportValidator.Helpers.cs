using System;
using System.Linq;

namespace App.Validation
{
    internal sealed partial class ReportValidator
    {
        private int GetSecondSegmentLength(string value)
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

        private bool IsSecondSegmentWithinMaxLength(string value)
        {
            if (decimalPlaces == -1)
            {
                throw new ArgumentOutOfRangeException(StringPool.GetString(275273));
            }
            bool result;
            if (value.Split('.').Count() <= 1 || value.Split('.').ToList<string>().ElementAt(1).Length <= decimalPlaces)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        private bool IsSecondSegmentWithinGivenLimit(string value, int limit)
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

        private string FormatWithLabel(string value, string label)
        {
            return string.Format(StringPool.GetString(91639), value, label, ReportValidator.DefaultLabel);
        }
    }
}
