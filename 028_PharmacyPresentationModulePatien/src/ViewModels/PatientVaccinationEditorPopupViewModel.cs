/*
 * A popup form of the vaccination editor that opens when the shell publishes an AddVaccine
 * smart-popup event with Show set. On such an event it sets Loading and asks the vaccination
 * controller for recent vaccinations. In the callback it prepares the editor according to the
 * event's payload: an appointment summary produces a new vaccination prefilled from the most
 * recent earlier one, and an existing vaccination is opened for completion with lot details copied
 * from a matching earlier entry. Save and cancel both close the popup by publishing the same event
 * type with Show false; save also carries the edited Binding.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>The patient vaccination editor popup view model.</summary>
    [TypeConverter(typeof (ViewModelConverter<PatientVaccinationEditorPopupViewModel, IPatientVaccinationEditorPopupViewModel>))]
    public class PatientVaccinationEditorPopupViewModel : PatientVaccinationEditorViewModel, IPatientVaccinationEditorPopupViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="PatientVaccinationEditorPopupViewModel" /> class.</summary>
        /// <param name="patientVaccinationControllerFactory">The patient vaccination controller.</param>
        /// <param name="productSearchBaseViewModelFactory">The product search base view model.</param>
        /// <param name="printingWorkflowProxyFactory">The printing workflow proxy.</param>
        /// <param name="printingWithoutConsultationWorkflowProxyFactory">The printing without consultation workflow proxy.</param>
        /// <param name="workflowClientControllerFactory">The workflow client controller.</param>
        public PatientVaccinationEditorPopupViewModel(
            Func<IPatientVaccinationController> patientVaccinationControllerFactory,
            Func<IProductSearchBaseViewModel> productSearchBaseViewModelFactory,
            Func<Infrastructure.Workflow.Client.Interface.Printing.IPrintingWorkflowProxy> printingWorkflowProxyFactory,
            Func<Infrastructure.Workflow.Client.Interface.Printing.IPrintingWithoutConsultationWorkflowProxy> printingWithoutConsultationWorkflowProxyFactory,
            Func<Pharmacy.Presentation.Workflow.IWorkflowClientController> workflowClientControllerFactory
            )
            : base(patientVaccinationControllerFactory, productSearchBaseViewModelFactory, printingWorkflowProxyFactory, printingWithoutConsultationWorkflowProxyFactory, workflowClientControllerFactory)
        {
            // The subscription is registered in the constructor, so the instance reacts to each
            // matching event for as long as it stays subscribed.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(
                e =>
                {
                    // Hide events and events for other popup types are ignored, so the hide events
                    // published by CallSave and CallCancel do not reload the editor.
                    if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.AddVaccine)
                    {
                        Loading = true;
                        // The window runs from local midnight seven days back up to the current
                        // UTC time. For example, when today is the 10th, From is the 3rd at 00:00.
                        PatientVaccinationController.ListVaccinations(new ListVaccinationsRequestDataContract { From = DateTime.Today.AddDays(-7), To = DateTime.UtcNow }, vaccinations =>
                        {
                            // The payload is read by casting to the typed event. A plain event or
                            // a different payload type gives null here, so this branch is skipped.
                            var appointment = (e as ShowShellRibbonMenuSmartPopupEventWithData<PatientAppointmentSummaryDataContract>)?.AdditionalData;
                            if (appointment != null)
                            {
                                // An appointment without a patient id creates no vaccination, but
                                // Loading is still reset below.
                                if (appointment.PatientUniqueId.HasValue)
                                {
                                    // An appointment that starts now or later gets the Pending
                                    // status; a past one is marked Administered. The appointment id is
                                    // kept so that saving links the vaccination to it and sends a
                                    // notification.
                                    VaccinationDataContract newVaccination = new VaccinationDataContract { Patient = new Infrastructure.DataContract.DataContractBase(appointment.PatientUniqueId.Value), AdministrationDate = appointment.StartDate.ToLocalTime(), Status = appointment.StartDate.ToLocalTime() >= DateTime.Now ? VaccineStatus.Pending : VaccineStatus.Administered, AssignToAppointmentAfterSave = appointment.UniqueId, SendAssignNotificationAfterSave = true };
                                    // Only entries with a non-empty id count as earlier
                                    // vaccinations.
                                    if (vaccinations != null && vaccinations.Any(v => v.UniqueId != Guid.Empty)) //vaccins précédents
                                    {
                                        // The newest entry by AdministrationDate is the template.
                                        // First cannot fail here because the Any check above found
                                        // at least one entry with a non-empty id.
                                        var vaccination = vaccinations.OrderByDescending(v => v.AdministrationDate).First(v => v.UniqueId != Guid.Empty);
                                        if (vaccination != null)
                                        {
                                            // Only the vaccine types, product, quantity, route and
                                            // sig are carried over. Lot, expiry, vaccinator and
                                            // establishment are left for the user to enter.
                                            newVaccination.VaccineTypes = vaccination.VaccineTypes;
                                            newVaccination.ProductDescription = vaccination.ProductDescription;
                                            newVaccination.ProductPackUniqueId = vaccination.ProductPackUniqueId;
                                            newVaccination.AdministeredQty = vaccination.AdministeredQty;
                                            newVaccination.AdministrationRoute = vaccination.AdministrationRoute;
                                            newVaccination.AdministrationRouteUniqueId = vaccination.AdministrationRouteUniqueId;
                                            newVaccination.Sig = vaccination.Sig;
                                            newVaccination.SigDecoded = vaccination.SigDecoded;
                                        }
                                    }
                                    // The editor is loaded in new-entry mode (true). Only this
                                    // path defaults the form print option to Print.
                                    SetPatientVaccinationEditorData(true, newVaccination, vaccinations);
                                    PatientVaccinationEditorRefresh(true, false);
                                    SelectedVaccinationFormPrintOption = VaccinationFormPrintOption.Print;
                                }
                            }
                            var patientVaccination = (e as ShowShellRibbonMenuSmartPopupEventWithData<VaccinationDataContract>)?.AdditionalData;
                            // An existing vaccination is opened only when both it and its patient
                            // have non-empty ids.
                            if (patientVaccination != null && patientVaccination.Patient.UniqueId != Guid.Empty && patientVaccination.UniqueId != Guid.Empty)
                            {
                                // The status is forced to Administered, so opening an entry that was
                                // Pending marks it as applied once it is saved.
                                patientVaccination.Status = VaccineStatus.Administered;
                                // As with a new entry from an appointment, saving sends the
                                // assignment notification.
                                patientVaccination.SendAssignNotificationAfterSave = true;
                                // Focus goes to the lot number when it is blank, and otherwise to
                                // the administration site, which is the next field left to
                                // complete.
                                if (string.IsNullOrWhiteSpace(patientVaccination.LotNumber))
                                    Focus = PatientVaccinationEditorFocus.LotNumber;
                                else
                                    Focus = PatientVaccinationEditorFocus.AdminSite;
                                if (string.IsNullOrWhiteSpace(patientVaccination.LotNumber) && vaccinations != null && vaccinations.Any(v => v.UniqueId != Guid.Empty)) //vaccins précédents
                                {
                                    // The newest earlier vaccination with a lot number and the
                                    // same product pack supplies the lot, expiry, vaccinator and
                                    // establishment. Only an entry without its own lot number is
                                    // prefilled.
                                    var vaccination = vaccinations.Where(v => !string.IsNullOrEmpty(v.LotNumber)).OrderByDescending(v => v.ModificationDate).ThenByDescending(v => v.CreationDate).FirstOrDefault(v => v.UniqueId != Guid.Empty && v.ProductPackUniqueId == patientVaccination.ProductPackUniqueId);
                                    if (vaccination != null)
                                    {
                                        patientVaccination.LotNumber = vaccination.LotNumber;
                                        patientVaccination.ProductExpirationDate = vaccination.ProductExpirationDate;
                                        patientVaccination.VaccinatorUniqueId = vaccination.VaccinatorUniqueId;
                                        // Vaccinator and Establishment are taken through Clone()
                                        // rather than assigned by reference from the earlier
                                        // record.
                                        patientVaccination.Vaccinator = vaccination.Vaccinator != null ? (Infrastructure.DataContract.CDM.HealthProfessionalDataContract)vaccination.Vaccinator.Clone() : null;
                                        patientVaccination.EstablishmentUniqueId = vaccination.EstablishmentUniqueId;
                                        patientVaccination.Establishment = vaccination.Establishment != null ? (Infrastructure.DataContract.CDM.EstablishmentDataContract)vaccination.Establishment.Clone() : null;
                                    }
                                }
                                // The editor is loaded in existing-entry mode (false), and the
                                // refresh flags are the reverse of the new-entry path.
                                SetPatientVaccinationEditorData(false, patientVaccination, vaccinations);
                                PatientVaccinationEditorRefresh(false, true);
                            }
                            // Loading is cleared inside the callback whichever payload arrived,
                            // including when neither branch ran.
                            Loading = false;
                        });
                    }
                });
        }

        /// <summary>The call save.</summary>
        protected override void CallSave()
        {
            // Save publishes a hide event carrying Binding, so a subscriber to AddVaccine events
            // can receive the edited vaccination. This instance's own handler skips it because
            // Show is false.
            ShowShellRibbonMenuSmartPopupEvent notification = new ShowShellRibbonMenuSmartPopupEventWithData<VaccinationDataContract>
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.AddVaccine,
                AdditionalData = Binding
            };
            EventManager.Publish(notification);
        }

        /// <summary>The call cancel.</summary>
        protected override void CallCancel()
        {
            // Cancel publishes the same hide event with no payload, so no vaccination is handed
            // on.
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.AddVaccine });
        }
    }
}
