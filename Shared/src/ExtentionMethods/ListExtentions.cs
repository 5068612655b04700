using Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared.ExtentionMethods
{
    public static class ListExtentions
    {
        static Random rng = new Random();

        /// <summary>
        /// Shuffles in place from the end: position n swaps with a random index from 0 to n. Lists
        /// of zero or one item stay unchanged.
        /// </summary>
        public static void ShuffleList<T>(this IList<T> list)
        {
            int n = list.Count;
            while (n > 1)
            {
                n--;
                int k = rng.Next(n + 1);
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }

        /// <summary>
        /// Joins entries with commas for a stored setting. A comma inside an entry is written as %2C
        /// and a percent sign as %25, so <see cref="SplitCommaEscaped"/> gives the same entries back.
        /// </summary>
        public static string JoinCommaEscaped(this IEnumerable<string> list)
        {
            return string.Join(",", list.Select(s => s?.Replace("%", "%25").Replace(",", "%2C")));
        }

        public static List<string> SplitCommaEscaped(this string joined)
        {
            return joined.Split(',').Select(s => s.Replace("%2C", ",").Replace("%25", "%")).ToList();
        }
    }
}
