/*
 * Extension that builds a new ConcurrentList from any sequence by passing it to the ConcurrentList
 * constructor.
 */
using System.Collections.Generic;

namespace Infrastructure.Common.Collection
{
    public static class ConcurrentListExtensions
    {
        public static ConcurrentList<TSource> ToConcurrentList<TSource>(this IEnumerable<TSource> source)
        {
            return new ConcurrentList<TSource>(source);
        }
    }
}
