/*
 * Wraps one patient consent contract as a grid row and exposes its fields as bindable properties.
 * Each property reads from and writes to the wrapped Binding object, and each setter raises a
 * change notification. Dates are stored in UTC on the contract and shown in local time.
 * SetCurrentPatientConsent swaps the wrapped contract while the row is marked inactive and
 * loading. SetDirtyRow flags the editable fields, and the grid calls it when it marks a row as
 * deleted. Both navigation entry points throw, so the row is driven only by its grid.
 */
using Infrastructure.Common.Exception;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Linq;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientConsentGridViewItemModel : GridViewItemModel<PatientConsentDataContract>,
        IPatientConsentGridViewItemModel
    {
        public PatientConsentGridViewItemModel()
            : base(typeof(PatientConsentGridViewItemModel).Name)
        {
        }

        public string ConsentName
        {
            get { return Binding.Form.Name.Current; }
        }

        public bool IsReadOnly
        {
            // A row is read-only when the form's type code starts with the prefix "ESP"; every
            // other form type is editable.
            get { return Binding.Form.Type.StartsWith("ESP"); }
        }

        public ConsentSyncStatus SynchroStatus
        {
            get { return Binding.SyncStatus; }
            set
            {
                Binding.SyncStatus = value;
                RaisePropertyChanged(() => SynchroStatus);
            }
        }

        public DateTime ActivationDate
        {
            // The contract keeps UTC, and this converts it for display; for example, 10:00 UTC
            // shows as 11:00 in a UTC+1 zone.
            get { return Binding.StartDate.ToLocalTime(); }
            set
            {
                // Converted back to UTC before storing, so the contract never holds local time
                // from this setter.
                Binding.StartDate = value.ToUniversalTime();
                RaisePropertyChanged(() => ActivationDate);
            }
        }

        public Nullable<DateTime> ExpirationDate
        {
            // A missing end date stays null in both directions instead of being converted.
            get { return Binding.EndDate != null ? ((DateTime)Binding.EndDate).ToLocalTime() : null; }
            set
            {
                Binding.EndDate = value != null ? ((DateTime)value).ToUniversalTime() : null;
                RaisePropertyChanged(() => ExpirationDate);
            }
        }

        public PatientConsentStatus Status
        {
            get { return Binding.Status; }
            set
            {
                Binding.Status = value;
                RaisePropertyChanged(() => Status);
            }
        }

        public NoteDataContract Note
        {
            get { return Binding.Note; }
            set
            {
                Binding.Note = value;
                RaisePropertyChanged(() => Note);
                // HasNote is computed from Note, so it has to be re-announced whenever the note is
                // replaced.
                RaisePropertyChanged(() => HasNote);
            }
        }

        public bool HasNote
        {
            get { return Note.HasActiveNoteDetails(); }
        }

        public bool HasAttachedImages
        {
            // This is false both when the image list is null and when it is empty.
            get { return Binding.AttachedImages != null && Binding.AttachedImages.Any(); }
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        public override void AssignDataContext(ref PatientConsentDataContract dataContract)
        {
            // PatientConsentDataContract is a reference type, so the caller receives the row's own
            // contract and not a copy; later edits through either reference are shared.
            dataContract = Binding;
        }

        /// <summary>
        /// Re-announces the displayed values so bindings re-read them, for example after a culture
        /// change alters how dates and enums render.
        /// </summary>
        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => Status);
            RaisePropertyChanged(() => ActivationDate);
            RaisePropertyChanged(() => ExpirationDate);
            RaisePropertyChanged(() => SynchroStatus);
            RaisePropertyChanged(() => Note);
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            this.RefreshDataModel();
        }

        public override void SetDirtyRow()
        {
            // Each field is flagged dirty before its notification, so anything reacting to the
            // change already sees the flag.
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Status));
            RaisePropertyChanged(() => Status);
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ActivationDate));
            RaisePropertyChanged(() => ActivationDate);
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ExpirationDate));
            RaisePropertyChanged(() => ExpirationDate);
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => SynchroStatus));
            RaisePropertyChanged(() => SynchroStatus);
        }

        public void SetCurrentPatientConsent(PatientConsentDataContract patientConsentDataContract)
        {
            // The row is inactive and loading while the contract is swapped; dirty flags from the
            // previous contract are cleared first so they don't carry over.
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            Binding = patientConsentDataContract;
            Active = true;
            Loading = false;
        }

        public override void SetCurrentModel(PatientConsentDataContract model)
        {
            SetCurrentPatientConsent(model);
        }
    }
}
