/*
 * Shows a coverage marker for a product search result. WithPpp selects PPBCoveredTemplate and
 * WithCoverage selects CoveredTemplate; any other coverage value, or any item that is not a
 * SearchProductResultItemDataContract (null included), gets EmptyTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Templates
{
    public class SearchProductItemCoverageInfoTemplateSelector : DataTemplateSelector
    {
        public DataTemplate EmptyTemplate { get; set; }
        public DataTemplate CoveredTemplate { get; set; }
        public DataTemplate PPBCoveredTemplate { get; set; }
        
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var searchProduct = item as SearchProductResultItemDataContract;
            if (searchProduct != null)
            {
                if (searchProduct.CoverageInfo == SearchProductItemCoverageInfo.WithPpp)
                {
                    return PPBCoveredTemplate;
                }
                if (searchProduct.CoverageInfo == SearchProductItemCoverageInfo.WithCoverage)
                {
                    return CoveredTemplate;
                }
            }
            // This is the shared fallback for both the non-product case and an unmatched
            // CoverageInfo value.
            return EmptyTemplate;
        }
    }
}
