/*
 * Wraps one ChronicServiceJustificationDataContract as a grid row. It exposes the record's dates
 * in local time, its status as localized text, its reason and its sync status, plus flags that
 * gate update and copy. A caller loads a record through SetCurrentModel or
 * SetCurrentChronicServiceJustification, which swaps the bound contract while the row is marked
 * inactive and loading. Every property reads the bound contract on each access. RefreshDataModel,
 * SetDirtyRow and language changes only re-raise change notifications over it.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewportManager;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;


namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class ChronicServiceJustificationGridViewItemModel : GridViewItemModel<ChronicServiceJustificationDataContract>, IChronicServiceJustificationGridViewItemModel
    {
        public ChronicServiceJustificationGridViewItemModel()
            : base(typeof(ChronicServiceJustificationGridViewItemModel).Name)
        {
        }

        public void SetCurrentChronicServiceJustification(ChronicServiceJustificationDataContract chronicServiceJustificationDataContract)
        {
            // Dirty flags are cleared before Binding is replaced, and the swap happens between
            // Active=false/Loading=true and their reversal, so dirty state from the previous
            // record is not carried onto the new one.
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            Binding = chronicServiceJustificationDataContract;
            Active = true;
            Loading = false;
        }

        public ConsentSyncStatus SynchroStatus
        {
            get
            {
                return Binding.SyncStatus;
            }
            set
            {
                // The setter writes straight into the bound contract, so the new status lands on
                // the shared record itself.
                Binding.SyncStatus = value;
                RaisePropertyChanged(() => SynchroStatus);
            }
        }

        public DateTime JustificationDate
        {
            get
            {
                // ToLocalTime runs on every read: a Utc value is shifted, a Local value is
                // returned unchanged, and an Unspecified value is treated as UTC.
                return Binding.StartDate.ToLocalTime();
            }
        }

        public DateTime? ReEvaluationDate
        {
            get
            {
                // A missing reminder date stays null rather than becoming a default date.
                return Binding.ReminderDate == null ? (DateTime?)null : Binding.ReminderDate.Value.ToLocalTime();
            }
        }

        public string Status
        {
            get
            {
                // The text is looked up on each read, which is why OnLanguageChange re-raises
                // Status.
                return EnumHelper<PatientConsentStatus>.GetLocalizedText(Binding.Status, null);
            }
        }

        public string Reason
        {
            get
            {
                return Binding.Reason();
            }
        }

        public bool CanUpdate
        {
            get
            {
                // Update and copy are both allowed only when the status is Filled; any other
                // status disables both.
                return Binding.Status == PatientConsentStatus.Filled;
            }
        }

        public bool CanCopy
        {
            get
            {
                return Binding.Status == PatientConsentStatus.Filled;
            }
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Every request is accepted here, but OnNavigatedTo always throws, so navigating to
            // this row ends in RequestNavigateDeprecatedException.
            return true;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        public override void AssignDataContext(ref ChronicServiceJustificationDataContract dataContract)
        {
            // The caller's variable is replaced with the same instance this row edits.
            dataContract = Binding;
        }
        public override void RefreshDataModel()
        {
            // CanUpdate and CanCopy are raised too, because both derive from Status.
            RaisePropertyChanged(() => Status);
            RaisePropertyChanged(() => JustificationDate);
            RaisePropertyChanged(() => ReEvaluationDate);
            RaisePropertyChanged(() => SynchroStatus);
            RaisePropertyChanged(() => Reason);
            RaisePropertyChanged(() => CanUpdate);
            RaisePropertyChanged(() => CanCopy);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Re-raising after the base handler makes bindings re-read the localized Status text.
            RefreshDataModel();
        }
        public override void SetDirtyRow()
        {
            // Each displayed column is flagged dirty and re-raised; CanUpdate and CanCopy are not
            // flagged.
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Status));
            RaisePropertyChanged(() => Status);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => JustificationDate));
            RaisePropertyChanged(() => JustificationDate);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ReEvaluationDate));
            RaisePropertyChanged(() => ReEvaluationDate);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => SynchroStatus));
            RaisePropertyChanged(() => SynchroStatus);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Reason));
            RaisePropertyChanged(() => Reason);
        }

        public override void SetCurrentModel(ChronicServiceJustificationDataContract model)
        {
            // This uses the same guarded loading sequence as a direct call.
            SetCurrentChronicServiceJustification(model);
        }
    }
}
