/*
 * Gives see-more and next-page search rows their own styles. Ordinary products and non-product
 * items get null, so they receive no style from this selector.
 */
using Infrastructure.DataContract.CDM;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Templates
{
    public class ProductSearchRowSelector : StyleSelector
    {
        public Style SeeMoreStyle { get; set; }
        public Style NextPageStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            SearchProductResultItemDataContract product = item as SearchProductResultItemDataContract;
            // An item with both flags set gets SeeMoreStyle, because this test comes first.
            if (product != null && product.IsSeeMore) return SeeMoreStyle;
            if (product != null && product.IsNextPage) return NextPageStyle;
            return null;
        }
    }
}
