/*
 * Wraps one pillbox justification record as a grid row, exposing its fields as bindable properties
 * that read and write the underlying contract held in Binding. Dates are stored in UTC on the
 * contract and converted to local time on the way out and back to UTC on the way in. CanUpdate and
 * CanCopy follow Status, so every Status change also raises notifications for both. Loading a new
 * record goes through SetCurrentPillboxJustification, which SetCurrentModel forwards to.
 */
using Infrastructure.Common.Exception;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Globalization;
using System.Linq.Expressions;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PillboxJustificationGridViewItemModel : GridViewItemModel<PillboxJustificationDataContract>, IPillboxJustificationGridViewItemModel
    {
        public PillboxJustificationGridViewItemModel() : base(typeof(PillboxJustificationGridViewItemModel).Name) { }

        public ConsentSyncStatus SynchroStatus
        {
            get => Binding.SyncStatus; set
            {
                Binding.SyncStatus = value;
                RaisePropertyChanged(() => SynchroStatus);
            }
        }

        public DateTime JustificationDate
        {
            get => Binding.StartDate.ToLocalTime(); set
            {
                // The setter converts back to UTC so the contract keeps one time basis whatever
                // zone the user edits in.
                Binding.StartDate = value.ToUniversalTime();
                RaisePropertyChanged(() => JustificationDate);
            }
        }

        // time has to be displayed in the user timezone, so local time
        public DateTime? ReEvaluationDate
        {
            get => Binding.ReminderDate?.ToLocalTime(); set
            {
                Binding.ReminderDate = value?.ToUniversalTime();
                RaisePropertyChanged(() => ReEvaluationDate);
            }
        }

        public PatientConsentStatus Status
        {
            get => Binding.Status; set
            {
                Binding.Status = value;
                RaisePropertyChanged(() => Status);
                // CanUpdate and CanCopy have no setters and are derived from Status, so bindings
                // on them only refresh when raised here.
                RaisePropertyChanged(() => CanUpdate);
                RaisePropertyChanged(() => CanCopy);
            }
        }

        public string Criteria1Reason
        {
            // Read-only value computed by the contract's Reason method; it is only re-notified by
            // RefreshDataModel and SetDirtyRow.
            get => Binding.Reason();
        }

        public bool CanUpdate
        {
            // True only when the status is Active; any other status disables updating in the grid.
            get => Binding.Status == PatientConsentStatus.Active;
        }

        public bool CanCopy
        {
            get => Binding.Status == PatientConsentStatus.Active;
        }

        #region Override

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return true;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // The item reports itself as a target for any request, but navigating to it raises
            // RequestNavigateDeprecatedException naming this type and the request type.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion

        public void SetCurrentPillboxJustification(PillboxJustificationDataContract pillboxJustificationDataContract)
        {
            // Active and Loading are dropped for the swap so the record change is not treated as a
            // user edit.
            Active = false;
            Loading = true;

            // Dirty flags are cleared before the new contract is assigned so marks from the
            // previous record do not carry over.
            ClearDirtyFlags();
            Binding = pillboxJustificationDataContract;

            Active = true;
            Loading = false;
        }

        public override void AssignDataContext(ref PillboxJustificationDataContract dataContract)
        {
            // Hands back the same contract instance the row edits, replacing the caller's
            // reference.
            dataContract = Binding;
        }

        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => Status);
            RaisePropertyChanged(() => JustificationDate);
            RaisePropertyChanged(() => ReEvaluationDate);
            RaisePropertyChanged(() => Criteria1Reason);
            RaisePropertyChanged(() => SynchroStatus);
            RaisePropertyChanged(() => CanUpdate);
            RaisePropertyChanged(() => CanCopy);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Re-raises every property so culture-dependent display text refreshes.
            RefreshDataModel();
        }

        [IsUnitTested(Ignore = true)]
        public override void SetDirtyRow()
        {
            // Each displayed property is flagged dirty and then re-notified so the grid shows the
            // whole row as modified.
            HandleDirtyFlag(ExtractPropertyName(() => Status));
            RaisePropertyChanged(() => Status);

            HandleDirtyFlag(ExtractPropertyName(() => JustificationDate));
            RaisePropertyChanged(() => JustificationDate);

            HandleDirtyFlag(ExtractPropertyName(() => ReEvaluationDate));
            RaisePropertyChanged(() => ReEvaluationDate);
            
            HandleDirtyFlag(ExtractPropertyName(() => Criteria1Reason));
            RaisePropertyChanged(() => Criteria1Reason);
            
            HandleDirtyFlag(ExtractPropertyName(() => SynchroStatus));
            RaisePropertyChanged(() => SynchroStatus);
        }

        public override void SetCurrentModel(PillboxJustificationDataContract model)
        {
            SetCurrentPillboxJustification(model);
        }
    }
}
