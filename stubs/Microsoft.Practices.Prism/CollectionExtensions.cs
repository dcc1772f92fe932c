// Stand-in for Prism 4 (Microsoft.Practices.Prism): CollectionExtensions, written from the callers.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism
{
    /// <summary>
    /// Extensions for collections.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// Adds the items to the collection, one by one, in order.
        /// </summary>
        public static ICollection<T> AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (collection == null) throw new ArgumentNullException("collection");
            if (items == null) throw new ArgumentNullException("items");

            foreach (var each in items)
            {
                collection.Add(each);
            }

            return collection;
        }
    }
}
