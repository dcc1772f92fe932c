/*
 * Diffs two lists of data contracts into Add, Update, Delete and None entries. Items are matched
 * by the key the comparer extracts, and their contents are compared by its Compare. An empty or
 * null before list makes every after item without a DisNumber an Add. An empty or null after list
 * makes every before item a Delete. Otherwise each after item is matched against before, and
 * unmatched before items become Deletes. Two null lists give an empty result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Compare.Interface;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.Common.Compare
{
	/// <summary>
	/// For an Add, DataBefore is default; for a Delete, DataAfter is default; for Update and None,
	/// both are set.
	/// </summary>
	public class CompareDifference<TData>
    {
        public DifferenceType Type { get; set; }
        public TData DataBefore { get; set; }
        public TData DataAfter { get; set; }
    }

	public class DisDataContractCompare
    {
        public static List<CompareDifference<TData>> Compare<TData>(List<TData> before, List<TData> after, IDataContractComparer<TData> comparer, bool includeIdentical)
            where TData : DataContractBase, IDisDataContract
        {
            var result = new List<CompareDifference<TData>>();

            if ((before == null || before.Count == 0) && after != null)
            {
                // Unlike the matching path, this branch leaves out after items that already carry
                // a DisNumber.
                result.AddRange(after.Where(it => string.IsNullOrEmpty(it.DisNumber)).Select(item => new CompareDifference<TData> { Type = DifferenceType.Add, DataBefore = default(TData), DataAfter = item }));
            }
            else if (before != null && (after == null || after.Count == 0))
            {
                result.AddRange(before.Select(item => new CompareDifference<TData> { Type = DifferenceType.Delete, DataBefore = item, DataAfter = default(TData) }));
            }
            else if (before != null)
            {
                foreach (var newItem in after)
                {
                    var newItemKey = comparer.GetKey(newItem);
                    // Only the first before item with a matching key is used when keys repeat.
                    var oldItem = before.FirstOrDefault(b =>comparer.CompareKey(comparer.GetKey(b), newItemKey));

                    // An unmatched after item becomes an Add, provided comparer.Compare returns
                    // false against null.
                    if (oldItem == null && !comparer.Compare(newItem, oldItem))
                    {
                        result.Add(new CompareDifference<TData>() { Type = DifferenceType.Add, DataBefore = default(TData), DataAfter = newItem });
                    }
                    else if (oldItem != null && oldItem.HasValue && !oldItem.IsSetAsOfflineMode && !comparer.Compare(newItem, oldItem))
                    {
                        // A matched before item produces a difference only when it HasValue and is
                        // not in offline mode. Otherwise the pair is skipped entirely.
                        result.Add(new CompareDifference<TData>() { Type = DifferenceType.Update, DataBefore = oldItem, DataAfter = newItem });
                    }
                    else if (oldItem != null && oldItem.HasValue && !oldItem.IsSetAsOfflineMode && includeIdentical)
                    {
                        result.Add(new CompareDifference<TData>() { Type = DifferenceType.None, DataBefore = oldItem, DataAfter = newItem });
                    }
                }

                foreach (var oldItem in before)
                {
                    var oldItemKey = comparer.GetKey(oldItem);

                    // An Add that shares the old item's DisNumber suppresses the Delete. For
                    // example, before holds key 1 with DisNumber D7 and after holds key 2 with D7:
                    // the result has only the Add for key 2.
                    if (after.FirstOrDefault(a => comparer.CompareKey(oldItemKey,  comparer.GetKey(a))) == null
                        && !result.Exists(d => (d.Type == DifferenceType.Add && d.DataAfter.DisNumber == oldItem.DisNumber)))
                    {
                        result.Add(new CompareDifference<TData>() { Type = DifferenceType.Delete, DataBefore = oldItem, DataAfter = default(TData) });
                    }
                }
            }

            return result;
        }
    }
}
