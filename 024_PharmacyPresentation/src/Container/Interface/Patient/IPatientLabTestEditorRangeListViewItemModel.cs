using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.DataContract.LabTest;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Interface for IPatientLabTestEditorRangeListViewItemModel 
    /// </summary>
    public interface IPatientLabTestEditorRangeListViewItemModel : IContainerViewModel, IPersistenceService<LabReferenceRangeDataContract>
    {
        /// <summary>
        /// Gets or sets the lab reference range.
        /// </summary>
        LabReferenceRangeDataContract LabReferenceRange { get; set; }

        /// <summary>
        /// Sets the reference range item data.
        /// </summary>
        /// <param name="labReferenceRangeName">Name of the lab reference range.</param>
        /// <param name="labReferenceRange">The lab reference range.</param>
        void SetLabReferenceRangeListItemData(string labReferenceRangeName, LabReferenceRangeDataContract labReferenceRange);
    }
}
