/*
 * Sorts an ObservableCollection in place by sorting a copy of it, then moving each item to its
 * sorted index, so observers receive Move notifications.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Infrastructure.Common.Collection
{
    public static class ObservableCollectionExtensions
    {
        public static void Sort<T>(this ObservableCollection<T> collection, System.Comparison<T> comparison)
        {
            var sortableList = new List<T>(collection);
            sortableList.Sort(comparison);

            for (var i = 0; i < sortableList.Count; i++)
            {
                collection.Move(collection.IndexOf(sortableList[i]), i);
            }
        }
    }
}
