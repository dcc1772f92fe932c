/*
 * Shows an inventory-device template for product search results unless HasInventoryDevice is
 * false. Non-products and null get EmptyTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Templates
{
    public class SearchProductItemDeviceTemplateSelector : DataTemplateSelector
    {
        public DataTemplate EmptyTemplate { get; set; }
        public DataTemplate HasInventoryDeviceTemplate { get; set; }
        
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var searchProduct = item as SearchProductResultItemDataContract;
            if (searchProduct != null)
            {
                // Only an explicit false selects EmptyTemplate; every other value of
                // HasInventoryDevice selects HasInventoryDeviceTemplate.
                return searchProduct.HasInventoryDevice == false ? EmptyTemplate : HasInventoryDeviceTemplate;
            }
            return EmptyTemplate;
        }
    }
}
