// Stand-in for Caliburn.Micro 1.x: the Apply extension.
using System;
using System.Collections.Generic;

namespace Caliburn.Micro
{
    public static class EnumerableExtensions
    {
        public static void Apply<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (var item in enumerable)
            {
                action(item);
            }
        }
    }
}
