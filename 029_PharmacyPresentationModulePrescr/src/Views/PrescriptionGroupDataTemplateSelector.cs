/*
 * Chooses which of three templates renders a grouped prescription row, based on the
 * PrescriptionGroup value carried as the group's name.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public class PrescriptionGroupDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Local { get; set; }
        public DataTemplate DIS { get; set; }
        public DataTemplate LocalDIS { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item gets the Local template, which is also the fallback in the default case.
            if (item == null)
                return Local;

            // Casts the item to CollectionViewGroup and its Name to
            // EnumViewModel<PrescriptionGroup>; any other item or name type throws
            // InvalidCastException instead of falling back.
            switch (((EnumViewModel<PrescriptionGroup>)((CollectionViewGroup)item).Name).Value)
            {
                case PrescriptionGroup.Local:
                    return Local;
                case PrescriptionGroup.DIS:
                    return DIS;
                case PrescriptionGroup.LocalDIS:
                    return LocalDIS;
                default:
                    return Local;
            }
        }
    }
}
