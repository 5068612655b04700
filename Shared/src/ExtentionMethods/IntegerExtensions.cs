/*
 * Formats an integer as an English ordinal by testing the ending of its decimal text.
 */
using System;

namespace Shared.ExtentionMethods
{
    public static class IntegerExtensions
    {
        public static string DisplayWithSuffix(this int num)
        {
            // The endings 11, 12 and 13 are tested before 1, 2 and 3, so 112 becomes 112th while
            // 121 becomes 121st and 22 becomes 22nd.
            if (num.ToString().EndsWith("11"))
                return num.ToString() + "th";
            if (num.ToString().EndsWith("12"))
                return num.ToString() + "th";
            if (num.ToString().EndsWith("13"))
                return num.ToString() + "th";
            if (num.ToString().EndsWith("1"))
                return num.ToString() + "st";
            if (num.ToString().EndsWith("2"))
                return num.ToString() + "nd";
            if (num.ToString().EndsWith("3"))
                return num.ToString() + "rd";

            return num.ToString() + "th";
        }
    }
}
