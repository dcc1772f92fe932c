using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.Common.Collection
{
    public static class ListExtensions
    {
        /// <summary>
        /// Items are grouped in order into lists of chunkSize, and the last list may be shorter.
        /// For example, 7 items with a size of 3 give lists of 3, 3 and 1. A chunkSize of zero
        /// throws a divide-by-zero error.
        /// </summary>
        public static List<List<T>> ChunkBy<T>(this IList<T> source, int chunkSize)
        {
            // First we iterate across our list and turn it into a sequence of index/value pairs
            // Where the field Index will eventually help us to produce the chunk groups
            return source.Select((x, i) => new { Index = i, Value = x })
                // Then we group by the field index / chunkSize and project a list of lists
                // from the computed grouping.
                         .GroupBy(x => x.Index / chunkSize)
                         .Select(x => x.Select(v => v.Value).ToList())
                         .ToList();
        }
    }
}
