/*
 * Exposes the print mode, the preview state and which agenda sections are being printed. It also
 * holds the agenda view model being printed and allows resetting these values.
 */
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels.Interfaces
{
    public interface IAgendaPrintViewModel : IContainerViewModel, INavigationService
    {
        AgendaPrintModeEnum AgendaPrintMode { get; }
        IAgendaViewModel AgendaViewModel { get; set; }
        bool IsPrintPreview { get; }
        bool IsPrintingAnnotationSection { get; }
        bool IsPrintingUnscheduledAppointment { get; }

        void ResetValue();
    }
}
