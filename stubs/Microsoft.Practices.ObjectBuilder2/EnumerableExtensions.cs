// Stand-in for ObjectBuilder2's sequence helpers (namespace Microsoft.Practices.ObjectBuilder2, shipped
// with Unity 2/3), written from the callers in this project.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ObjectBuilder2
{
    /// <summary>
    /// Helpers on sequences.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>Runs <paramref name="action"/> on each item of <paramref name="sequence"/>, in order.</summary>
        public static void ForEach<TItem>(this IEnumerable<TItem> sequence, Action<TItem> action)
        {
            if (sequence == null)
            {
                throw new ArgumentNullException("sequence");
            }

            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            foreach (var item in sequence)
            {
                action(item);
            }
        }
    }
}
