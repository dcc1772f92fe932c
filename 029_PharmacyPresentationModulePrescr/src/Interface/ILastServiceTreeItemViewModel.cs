/*
 * Declares the tree item contract for a prescription's last service: a state check against a
 * sender item, setting the summary contract, and building a history item.
 */
using Pharmacy.Presentation.ViewModel;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Module.Prescription.ViewModels.RxList;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    /// <summary>
    /// Interface for LastServiceTreeItemViewModel
    /// </summary>
    public interface ILastServiceTreeItemViewModel
    {
        void CheckState(TreeItemViewModel sender);
        void SetLastServiceTreeItemDataContract(DataContract.Prescription.PrescriptionServiceSummaryDataContract prescriptionDataContract);
        /// <summary>
        /// The health professional and prescriptionIndex are passed along with the summary to build
        /// the returned history item.
        /// </summary>
        HistoryServiceTreeItemViewModel RefreshServiceTreeItem(
            DataContract.Prescription.PrescriptionServiceSummaryDataContract prescriptionDataContract, 
            HealthProfessionalDataContract healthProfessional, int prescriptionIndex);
    }
}
