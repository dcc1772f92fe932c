/*
 * Picks a data template for Rx line size choices. Inside a combo box item, each size value gets
 * its own template. Everywhere else, and for unlisted values or other item types, the default
 * template is used.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.ViewModel;
using Telerik.Windows.Controls;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Views
{
    public class RxLineSizeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SmallTemplate { get; set; }
        public DataTemplate SmallSimplifiedTemplate { get; set; }
        public DataTemplate MediumTemplate { get; set; }
        public DataTemplate LargeTemplate { get; set; }
        public DataTemplate DefaultTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // An item shown without any ComboBoxItem ancestor gets the default template, whatever
            // its size value.
            if (container.GetVisualParent<ComboBoxItem>() == null)
            {
                return DefaultTemplate;
            }

            // An item that is not a wrapper of this size enum yields null here and falls through
            // to the default template.
            var rxLine = item as EnumViewModel<CompliancePackRxLineSize>;
            if (rxLine != null)
            {
                switch (rxLine.Value)
                {
                    case CompliancePackRxLineSize.Small:
                        return SmallTemplate;
                    case CompliancePackRxLineSize.Small_Simplified:
                        return SmallSimplifiedTemplate;
                    case CompliancePackRxLineSize.Medium:
                        return MediumTemplate;
                    case CompliancePackRxLineSize.Large:
                        return LargeTemplate;

                    default:
                        return DefaultTemplate;
                }
            }

            return DefaultTemplate;
        }

    }
}
