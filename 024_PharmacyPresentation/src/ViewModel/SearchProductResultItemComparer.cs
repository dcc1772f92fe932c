using System.Collections.Generic;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Orders product search rows by the place of their generic row number in the given order,
    /// then by item number within a group.
    /// </summary>
    public class SearchProductResultItemComparer : IComparer<SearchProductResultItemDataContract>
    {
        private readonly List<int> _rowNoOrder;

        public SearchProductResultItemComparer(List<int> rowNoOrder)
        {
            _rowNoOrder = rowNoOrder;
        }

        public int Compare(SearchProductResultItemDataContract x, SearchProductResultItemDataContract y)
        {
            int result = _rowNoOrder.IndexOf(x.SearchProductResult.GenericRowNo).CompareTo(_rowNoOrder.IndexOf(y.SearchProductResult.GenericRowNo));
            return result != 0 ? result : x.ItemNumber.CompareTo(y.ItemNumber);
        }
    }
}
