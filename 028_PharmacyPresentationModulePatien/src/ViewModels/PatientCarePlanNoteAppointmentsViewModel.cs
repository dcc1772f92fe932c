/*
 * Lists appointments for a care plan note and hands adding and deleting to ParentComposite, the
 * owning note detail view model. Filtering is turned off for this list. ParentComposite has to be
 * set before either command runs.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System.Windows.Input;
    using Microsoft.Practices.Prism.Commands;
    using Pharmacy.DataContract;
    using Pharmacy.Presentation.Container.Interface.Patient;
    using Pharmacy.Presentation.Module.Patient.Interface;
    using Pharmacy.Presentation.ViewModelService.Converter;

    [System.ComponentModel.TypeConverter(typeof(ViewModelConverter<PatientCarePlanNoteAppointmentsViewModel, IPatientCarePlanNoteAppointmentsViewModel>))]
    public class PatientCarePlanNoteAppointmentsViewModel : PatientAppointmentsViewModelBase<IPatientAppointmentsCarePlanNoteGridViewItemModel>, IPatientCarePlanNoteAppointmentsViewModel
    {
        public IPatientCarePlanNoteDetailViewModel ParentComposite { get; set; }

        public PatientCarePlanNoteAppointmentsViewModel()
        {
            // Add has no can-execute check and is always enabled; Delete is gated by CanDelete.
            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete, CanDelete);
        }

        public override ICommand AddCommand { get; set; }
        public override ICommand DeleteCommand { get; set; }

        private void Add()
        {
            ParentComposite.CreateAppointment();
        }

        private void Delete()
        {
            // With no selected row, Delete does nothing.
            if (CurrentItem == null)
            {
                return;
            }

            // The selected row is converted back to its data contract before the parent deletes
            // it.
            ParentComposite.DeleteAppointment(GetDataContract(CurrentItem));
        }

        public override bool CanFilterAppointments
        {
            get
            {
                return false;
            }
        }
    }
}
