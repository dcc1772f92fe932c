/*
 * Presents one care-plan note. Display strings are derived from its CarePlanNoteDataContract, and
 * each getter returns null or empty when the contract is absent. Commands either publish delete or
 * restore events, open the patient file at this note through the workflow controller, or print the
 * note through a printing proxy that is created on first use. The note subscribes to
 * image-attachment events when it is constructed. It keeps the contract's AttachedImages list in
 * step by acting only on events whose note UniqueId matches its own. OnLanguageChange re-raises
 * change notifications for every culture-dependent string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Infrastructure.Common;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.Module.Patient.Views;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientCarePlanNoteItemViewModel : PatientCarePlanNoteBaseItemViewModel
    {
        private readonly IWorkflowClientController _workflowClientController;
        /// <summary>
        /// Holds the injected factory and creates the proxy only on the first read of
        /// PrintingWorkflowProxy, then reuses it.
        /// </summary>
        private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxyFactory;

        /// <summary>
        /// carePlanNote must not be null, because its CarePlan is read in the base constructor call
        /// before the body runs.
        /// </summary>
        public PatientCarePlanNoteItemViewModel(
            IWorkflowClientController workflowClientController,
            Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory,
            CarePlanNoteDataContract carePlanNote,
            PatientCarePlanNoteGroupItemViewModel parent) : base(typeof(PatientCarePlanNoteItemViewModel).Name, carePlanNote.CarePlan)
        {
            _workflowClientController = workflowClientController;
            _printingWorkflowProxyFactory = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);

            Parent = parent;
            CarePlanNote = carePlanNote;

            DeleteCarePlanNoteCommand = new DelegateCommand(DeleteCarePlanNoteExecute);
            RestoreCarePlanNoteCommand = new DelegateCommand(RestoreCarePlanNoteCommandExecute);
            NavigateToCarePlanNoteCommand = new DelegateCommand(NavigateToCarePlanNoteExecute);
            PrintCarePlanNoteCommand = new DelegateCommand(PrintCarePlanNoteExecute);

            // Every instance receives every published event of these types, so each handler
            // filters by note UniqueId itself.
            EventManager.Subscribe<CarePlanNoteAttachedImagesAddedEvent>(OnAttachedImagesAdded);
            EventManager.Subscribe<CarePlanNoteAttachedImagesDeletedEvent>(OnAttachedImagesDeleted);
        }

        public PatientCarePlanNoteGroupItemViewModel Parent { get; }
        public CarePlanNoteDataContract CarePlanNote { get; }

        public Guid CarePlanNoteUniqueId
        {
            get
            {
                if (CarePlanNote == null)
                {
                    return Guid.Empty;
                }

                return CarePlanNote.UniqueId;
            }
        }

        public string CreationDate
        {
            get
            {
                if (CarePlanNote == null)
                {
                    return string.Empty;
                }

                // Formats using the application's active culture and the local time zone rather
                // than the thread culture. This is why OnLanguageChange must re-raise it.
                return CarePlanNote.CreationDate.GetLocalizedDateTime(new System.Globalization.CultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local, false);
            }
        }

        public string CreationUserFullName
        {
            get { return CarePlanNote?.CreationUserFullName; }
        }

        public string CreatedByText
        {
            get
            {
                if (CarePlanNote == null)
                {
                    return null;
                }
                else if (!string.IsNullOrWhiteSpace(CarePlanNote.CreationUserFullName))
                {
                    // The second format argument is empty, so only the creator's name is shown.
                    // CreatorValue fills the same slot with the creation time.
                    return string.Format(Resources.PatientCarePlanNoteDetailViewModel.CreatedBy, CarePlanNote.CreationUserFullName, string.Empty);
                }

                return string.Empty;
            }
        }

        public bool IsDeleted
        {
            get
            {
                if (CarePlanNote == null)
                {
                    return false;
                }

                // A note counts as deleted when its nullable Deleted timestamp has a value.
                return CarePlanNote.Deleted != null;
            }
        }

        public string CreatorValue
        {
            get
            {
                if (CarePlanNote == null)
                {
                    return null;
                }
                else if (!string.IsNullOrWhiteSpace(CarePlanNote.CreationUserFullName))
                {
                    // "g" is the short date plus short time pattern of the current culture,
                    // applied after conversion to local time.
                    return string.Format(Resources.PatientCarePlanNoteDetailViewModel.CreatedBy, CarePlanNote.CreationUserFullName, CarePlanNote.CreationDate.ToLocalTime().ToString("g"));
                }

                return string.Empty;
            }
        }

        public string LastUpdateValue
        {
            get
            {
                if (CarePlanNote == null)
                {
                    return null;
                }
                else if (!string.IsNullOrEmpty(CarePlanNote.ModificationUserFullName) && !CarePlanNote.CreationDate.Equals(CarePlanNote.ModificationDate) && CarePlanNote.Deleted == null)
                {
                    return string.Format(Resources.PatientCarePlanNoteDetailViewModel.UpdatedBy, CarePlanNote.ModificationUserFullName, CarePlanNote.ModificationDate.Value.ToLocalTime().ToString("g"));
                }

                return null;
            }
        }

        public string DeleteValue
        {
            get
            {
                if (CarePlanNote == null)
                {
                    return null;
                }
                else if (CarePlanNote.Deleted != null)
                {
                    // The deleting user is taken from ModificationUserFullName, and the time is
                    // taken from the Deleted timestamp.
                    return string.Format(Resources.PatientCarePlanNoteDetailViewModel.DeletedBy, CarePlanNote.ModificationUserFullName, CarePlanNote.Deleted.Value.ToLocalTime().ToString("g"));
                }

                return null;
            }
        }

        public string SignatureText
        {
            get
            {
                // Both the signer's name and the signature date are required. If either is
                // missing, no signature text is shown.
                if (CarePlanNote == null || string.IsNullOrWhiteSpace(CarePlanNote.SignatureUserFullName) || CarePlanNote.SignatureDate == null)
                {
                    return null;
                }

                return string.Format(Resources.PatientCarePlanNoteDetailViewModel.SignedBy, CarePlanNote.SignatureUserFullName, CarePlanNote.SignatureDate.Value.ToLocalTime().ToString("g"));
            }
        }

        public string SignedByUserFullName
        {
            get
            {
                if (CarePlanNote == null || string.IsNullOrWhiteSpace(CarePlanNote.SignatureUserFullName) || CarePlanNote.SignatureDate == null)
                {
                    return null;
                }

                // This uses the same SignedBy format but with an empty time slot, so only the name
                // appears.
                return string.Format(Resources.PatientCarePlanNoteDetailViewModel.SignedBy, CarePlanNote.SignatureUserFullName, string.Empty);
            }
        }

        #region DeleteCarePlanNote

        public DelegateCommand DeleteCarePlanNoteCommand { get; }
        private void DeleteCarePlanNoteExecute()
        {
            // The event carries no note identity, so subscribers must determine the target note
            // themselves. Restore reuses this same event type with Restore set.
            EventManager.Publish<DeleteCarePlanNoteEvent>(new DeleteCarePlanNoteEvent());
        }

        #endregion DeleteCarePlanNote

        #region RestoreCarePlanNote

        public DelegateCommand RestoreCarePlanNoteCommand { get; }
        private void RestoreCarePlanNoteCommandExecute()
        {
            EventManager.Publish<DeleteCarePlanNoteEvent>(new DeleteCarePlanNoteEvent
            {
                Restore = true
            });
        }

        #endregion RestoreCarePlanNote

        #region NavigateToCarePlanNote

        public DelegateCommand NavigateToCarePlanNoteCommand { get; }
        private void NavigateToCarePlanNoteExecute()
        {
            // The patient comes from the application context's active patient, not from the note.
            // ShowCarePlanNote and the UniqueId ask the workflow to open at this note.
            var param = new ConsultationPatientFileParameter(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId, false)
            {
                ShowCarePlanNote = true,
                CarePlanNoteUniqueId = CarePlanNote.UniqueId
            };
             _workflowClientController.StartConsultationPatientFile(param);
        }

        #endregion NavigateToCarePlanNote

        #region PrintCarePlanNote

        public DelegateCommand PrintCarePlanNoteCommand { get; }
        private void PrintCarePlanNoteExecute()
        {
            // Prints a single copy of the PatientCarePlanNote template, identified by the active
            // patient, the note's care plan and the note's own UniqueId.
            var printingParam = new PrintingCarePlanParamDataContract
            {
                TemplateType = PrintingTemplateType.PatientCarePlanNote,
                Patient = new Infrastructure.DataContract.DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId),
                CarePlanUniqueId = CarePlanNote.CarePlan.UniqueId,
                CarePlanNoteUniqueId = CarePlanNote.UniqueId,
                NumberOfCopies = 1
            };

            // The first read of PrintingWorkflowProxy creates the proxy here. The print is tied to
            // the current master workflow's identifier.
            PrintingWorkflowProxy.ExecutePrinting(_workflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, printingParam, false, true);
        }

        #endregion PrintCarePlanNote

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            // The base handling runs first, then each localized string is re-raised so bindings
            // re-read it under the new culture.
            base.OnLanguageChange(culture);

            RaisePropertyChanged(() => CreationDate);
            RaisePropertyChanged(() => CreatedByText);
            RaisePropertyChanged(() => CreatorValue);
            RaisePropertyChanged(() => LastUpdateValue);
            RaisePropertyChanged(() => DeleteValue);
            RaisePropertyChanged(() => SignatureText);
            RaisePropertyChanged(() => SignedByUserFullName);
        }

        private void OnAttachedImagesAdded(CarePlanNoteAttachedImagesAddedEvent e)
        {
            // Events without a note, and instances without a contract, are ignored.
            if (e?.Images?.CarePlanNote == null || CarePlanNote == null)
            {
                return;
            }

            if (e.Images.CarePlanNote.UniqueId != CarePlanNote.UniqueId)
            {
                return;
            }

            // The list is created on first use so that notes with no images can still accept
            // additions.
            if (CarePlanNote.AttachedImages == null)
            {
                CarePlanNote.AttachedImages = new List<Guid>();
            }

            // Appends without checking for duplicates, so a Guid sent twice appears twice.
            CarePlanNote.AttachedImages.AddRange(e.Images.AttachedImages);
        }

        private void OnAttachedImagesDeleted(CarePlanNoteAttachedImagesDeletedEvent e)
        {
            // If the note has no attachment list, there is nothing to remove and the event is
            // ignored.
            if (e?.Images?.CarePlanNote == null || CarePlanNote?.AttachedImages == null)
            {
                return;
            }

            if (e.Images.CarePlanNote.UniqueId != CarePlanNote.UniqueId)
            {
                return;
            }

            // Removes every occurrence of each Guid listed in the event, including duplicates.
            CarePlanNote.AttachedImages.RemoveAll(ai => e.Images.AttachedImages.Contains(ai));
        }

        protected IPrintingWorkflowProxy PrintingWorkflowProxy => _printingWorkflowProxyFactory.Value;
    }
}
