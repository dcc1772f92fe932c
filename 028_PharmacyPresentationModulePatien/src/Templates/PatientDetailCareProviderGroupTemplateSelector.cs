/*
 * Chooses a template for a group of care providers by looking only at the group's first member. If
 * that member is a primary physician, PrimaryTemplate is used, or OtherTemplate when
 * PrimaryTemplate is unset. Any other case uses OtherTemplate.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Templates
{
    public class PatientDetailCareProviderGroupTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PrimaryTemplate
        {
            get;
            set;
        }

        public DataTemplate OtherTemplate
        {
            get;
            set;
        }

        public override DataTemplate SelectTemplate(object collection, DependencyObject container)
        {
            // The argument may be a ReadOnlyCollection<object> itself or a CollectionViewGroup,
            // whose Items supply the same collection type. Anything else returns OtherTemplate at
            // once.
            var items = (collection as ReadOnlyCollection<object>);

            if (items == null)
            {
                if (collection is CollectionViewGroup)
                {
                    items = (collection as CollectionViewGroup).Items;
                }
                else
                {
                    return OtherTemplate;
                }
            }
            
            // The direct cast throws InvalidCastException if the first element has another type.
            // An empty group yields null and falls through to OtherTemplate.
            var item = (PatientDetailCareProviderGridViewItemModel)items.FirstOrDefault();

            if (item != null && item.PrimaryPhysician)
            {
                return PrimaryTemplate ?? OtherTemplate;
            }

            return OtherTemplate;
        }
    }
}
