using Pharmacy.DataContract.CompliancePack.Enum;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Selects a data template based on the change type
    /// set with the corresponding viewmodel if the supplied item is not a viewmodel
    /// or the data contract is null, will select default template
    /// </summary>
    public class PatientCompliancePackChangeTypeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NoneTemplate { get; set; }
        public DataTemplate AddedTemplate { get; set; }
        public DataTemplate ModifiedTemplate { get; set; }
        public DataTemplate RemovedTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The base selector returns null, which leaves the item to the container's default
            // presentation.
            if (item is not PatientCompliancePackChangeViewModel viewModel || viewModel.DataContract is null)
                return base.SelectTemplate(item, container);

            // Each known change type maps to its own template property set from XAML.
            switch (viewModel.DataContract.ChangeType)
            {
                case PatientCompliancePackChangeType.None:
                    return NoneTemplate;

                case PatientCompliancePackChangeType.Added:
                    return AddedTemplate;

                case PatientCompliancePackChangeType.Modified:
                    return ModifiedTemplate;

                case PatientCompliancePackChangeType.Removed:
                    return RemovedTemplate;
            }

            // Any value outside the four cases, such as an enum member added later or a cast
            // number, is shown with the None template rather than the default.
            return NoneTemplate;
        }
    }
}
