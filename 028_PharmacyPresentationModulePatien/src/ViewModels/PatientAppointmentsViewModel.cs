/*
 * Concrete appointments grid view model that closes the generic base over
 * IPatientAppointmentsGridViewItemModel. It adds no members and takes all filtering, commands and
 * refresh logic from that base. The TypeConverter attribute links it to
 * IPatientAppointmentsViewModel.
 */
using System.ComponentModel;
using Infrastructure.Common.Exception;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.DataContract.Agenda;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientAppointmentsViewModel, IPatientAppointmentsViewModel>))]
    public class PatientAppointmentsViewModel : PatientAppointmentsViewModelBase<IPatientAppointmentsGridViewItemModel>
    {
    }
}
