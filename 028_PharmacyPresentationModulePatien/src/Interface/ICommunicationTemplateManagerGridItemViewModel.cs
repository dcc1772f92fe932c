/*
 * Grid row for a communication template with French and English texts and the bound contract.
 */
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface ICommunicationTemplateManagerGridItemViewModel : IGridViewItemModel<CommunicationTemplateDataContract>
    {
        /// <summary>
        /// A StringDataContract here, unlike the plain string used on the care plan template row.
        /// </summary>
        StringDataContract TemplateName { get; }
        string TextFrench { get; }
        string TextEnglish { get; }
        CommunicationTemplateDataContract Binding { get; }
    }
}
