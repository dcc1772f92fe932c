/*
 * Styles items in the compliance pack version list: a signed version with no Parent gets the
 * parent-row style, a signed version with a Parent gets the child-row style, and any other item
 * gets the unsigned style.
 */
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public class PatientCompliancePackVersionStyleSelector : StyleSelector
    {
        public Style PatientCompliancePackUnsignedVersionItemStyle { get; set; }
        public Style PatientCompliancePackSignedVersionParentItemStyle { get; set; }
        public Style PatientCompliancePackSignedVersionChildItemStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is PatientCompliancePackSignedVersionViewModel viewModel)
            {
                return viewModel.Parent == null ? PatientCompliancePackSignedVersionParentItemStyle : PatientCompliancePackSignedVersionChildItemStyle;
            }
            else
            {
                // This branch also catches null and items of unrelated types, so they get the
                // unsigned style rather than the base selector's default.
                return PatientCompliancePackUnsignedVersionItemStyle;
            }
        }
    }
}
