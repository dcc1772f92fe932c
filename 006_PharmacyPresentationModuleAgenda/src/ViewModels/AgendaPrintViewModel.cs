using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Agenda.ViewModels.Interfaces;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    /// <summary>
    /// Options of the agenda print popup: the print mode (detailed list or calendar), the sections
    /// of the list and the preview. Print and Cancel go back to the agenda, which prints.
    /// </summary>
    public class AgendaPrintViewModel : ContainerViewModel, IAgendaPrintViewModel
    {
        private AgendaPrintModeEnum _agendaPrintMode;
        private bool _isPrintPreview;
        private bool _isPrintingAnnotationSection;
        private bool _isPrintingUnscheduledAppointment;

        public AgendaPrintViewModel()
            : base(typeof(AgendaPrintViewModel).Name)
        {
            PrintCommand = new DelegateCommand(() => AgendaViewModel.Print());
            CancelCommand = new DelegateCommand(() => AgendaViewModel.CancelPrint());
        }

        public IAgendaViewModel AgendaViewModel { get; set; }

        public AgendaPrintModeEnum AgendaPrintMode
        {
            get { return _agendaPrintMode; }
            set
            {
                _agendaPrintMode = value;
                RaisePropertyChanged(() => AgendaPrintMode);
                RaisePropertyChanged(() => IsDetailedMode);
                RaisePropertyChanged(() => IsCalendarMode);
            }
        }

        public bool IsDetailedMode
        {
            get { return AgendaPrintMode == AgendaPrintModeEnum.Detailed; }
            set { if (value) AgendaPrintMode = AgendaPrintModeEnum.Detailed; }
        }

        public bool IsCalendarMode
        {
            get { return AgendaPrintMode == AgendaPrintModeEnum.Calendar; }
            set { if (value) AgendaPrintMode = AgendaPrintModeEnum.Calendar; }
        }

        public bool IsPrintPreview
        {
            get { return _isPrintPreview; }
            set
            {
                _isPrintPreview = value;
                RaisePropertyChanged(() => IsPrintPreview);
            }
        }

        public bool IsPrintingAnnotationSection
        {
            get { return _isPrintingAnnotationSection; }
            set
            {
                _isPrintingAnnotationSection = value;
                RaisePropertyChanged(() => IsPrintingAnnotationSection);
            }
        }

        public bool IsPrintingUnscheduledAppointment
        {
            get { return _isPrintingUnscheduledAppointment; }
            set
            {
                _isPrintingUnscheduledAppointment = value;
                RaisePropertyChanged(() => IsPrintingUnscheduledAppointment);
            }
        }

        public DelegateCommand PrintCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        /// <summary>
        /// Called each time the popup opens: the detailed list, no extra section, no preview.
        /// </summary>
        public void ResetValue()
        {
            AgendaPrintMode = AgendaPrintModeEnum.Detailed;
            IsPrintingAnnotationSection = false;
            IsPrintingUnscheduledAppointment = false;
            IsPrintPreview = false;
        }
    }
}
