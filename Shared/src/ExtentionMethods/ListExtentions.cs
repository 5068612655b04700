using Shared.Models;
using System;
using System.Collections.Generic;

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
    }
}
