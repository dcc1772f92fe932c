namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using
    using Pharmacy.Presentation.Workflow;
    #endregion

    /// <summary>
    /// Interface for the work order basic info parent.
    /// </summary>
    public interface IWorkOrderBasicInfoViewModelParent
    {
        /// <summary>
        /// Refreshes the current work order.
        /// </summary>
        void RefreshCurrentWorkOrder();

        /// <summary>
        /// Closes the popup.
        /// </summary>
        /// <param name="startConsultationPatientFile">The start patient file workflow parameters.</param>
        void ClosePopup(StartConsultationPatientFileDataContract startConsultationPatientFile = null);

        /// <summary>
        /// Unlocks the responsible and start patient workflow.
        /// </summary>
        /// <param name="startConsultationPatientFile">The start patient file parameter.</param>
        void UnlockResponsibleAndStartPatientWfIfNeeded(StartConsultationPatientFileDataContract startConsultationPatientFile);
    }
}
