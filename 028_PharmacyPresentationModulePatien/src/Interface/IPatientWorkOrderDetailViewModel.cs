/*
 * Declares the work order detail view model for a work order composite. RefreshView shows a
 * selected work order item under the given selecting parameters.
 */
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.Workflow;
namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientWorkOrderDetailViewModel : IContainerViewModel
    {
        PatientWorkOrderCompositeViewModel ParentCompositeViewModel { get; set; }
        void RefreshView(PatientWorkOrderItemViewModel selectedWorkOrder, WorkOrderSelectingParameters selectingParameters);
        /// <summary>
        /// Update and copy each pair a Show action with a Can check, the same shape as a command's
        /// execute and can-execute pair.
        /// </summary>
        void ShowWorkOrderUpdate();
        bool CanShowWorkOrderUpdate();
        void ShowWorkOrderCopy();
        bool CanShowWorkOrderCopy();
    }
}
