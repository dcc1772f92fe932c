/*
 * Styles Rx number search-result rows by their flags: see-more rows, then next-page rows; any
 * other row or item type gets null, leaving the default row style.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.DataContract.Search;

namespace Pharmacy.Presentation.Templates
{
    public class RxNumberSearchRowSelector : StyleSelector
    {
        public Style SeeMoreStyle { get; set; }
        public Style NextPageStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            var result = item as RxNumberSearchResultDataContract;
            // IsSeeMore is tested first, so a row flagged both ways gets SeeMoreStyle.
            if (result != null && result.IsSeeMore)
                return SeeMoreStyle;
            if (result != null && result.IsNextPage)
                return NextPageStyle;

            return null;
        }
    }
}
