/*
 * Grid row for a care plan template, showing its name as plain text.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface ICarePlanTemplateManagerGridItemViewModel : IGridViewItemModel<CarePlanTemplateDataContract>
    {
        string TemplateName { get; }
    }
}
