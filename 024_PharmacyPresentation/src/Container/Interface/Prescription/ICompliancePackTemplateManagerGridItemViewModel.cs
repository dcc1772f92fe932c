using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    /// <summary>
    /// The compliance pack template manager grid item view model, as its callers see it.
    /// </summary>
    public interface ICompliancePackTemplateManagerGridItemViewModel : IGridViewItemModel<PrintCompliancePackParamDataContract>
    {
    }
}
