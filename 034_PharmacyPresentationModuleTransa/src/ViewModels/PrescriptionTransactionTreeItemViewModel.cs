/*
 * Represents one patient's group of scheduled transactions as an expandable tree row. The patient
 * summary is copied from the search result at construction and feeds the display text, the
 * deceased flag and deletability. Details load lazily: expanding the row or calling LoadDetail
 * asks the controller once, guarded by DetailsLoaded and DetailsLoading. The callback replaces
 * Result.Items, rebuilds child view models resolved from the Unity container, then clears the
 * loading state. LoadingAction, if set, is told true before the request and false afterwards, and
 * checking the row forwards the new value to its Group.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public partial class PrescriptionTransactionTreeItemViewModel : TransactionTreeItemViewModel<ScheduledTransactionSearchResultDataContract>
    {
        #region Fields
        /// <summary>
        /// Optional hook called with true when a detail load starts and with false when it ends;
        /// when it is null, no notification is sent.
        /// </summary>
        public Loading LoadingAction;
        private PatientSummaryDataContract _patient;
        private bool _detailsLoading;
        #endregion

        public DelegateCommand OpenConsultPatientCommand { get; private set; }

        public PrescriptionTransactionTreeItemViewModel(ScheduledTransactionSearchResultDataContract transactionSearchResult, ITransactionController transactionController)
            : base(
                transactionSearchResult,
                transactionController,
                typeof(PrescriptionTransactionTreeItemViewModel).Name)
        {
            // Assigned through the setter, so change notifications for Patient and DisplayText are
            // raised at once.
            Patient = Result.PatientSummary;

            OpenConsultPatientCommand = new DelegateCommand(OnOpenConsultPatientCommand, CanOpenConsultPatientCommand);
        }

        private bool CanOpenConsultPatientCommand()
        {
            return true;
        }

        public bool IsPendingClaimItem { get; set; }

        public override string DisplayText
        {
            get
            {
                // Until a patient summary is present, the localized Loading text stands in for the
                // name.
                var patientFullName = _patient == null ? Resources.TransactionDetailTreeItemViewModel.Loading : _patient.FullName();

                if (IsPendingClaimItem)
                {
                    // Pending-claim rows add the Rx label after the count. The extra title message
                    // appears only when the row is disabled, not linked to Dis, or the patient is
                    // deceased. For example, an enabled, linked row with 3 items shows the name,
                    // "(3", the Rx text, ")" and an empty tail.
                    return string.Format("{0} ({1} {2}) {3}", patientFullName, Result.Items.Count, Resources.PrescriptionClaimTransactionViewModel.Rx, !IsEnabled || IsNotLinkedToDis || IsDeceased ? Result.ExtraTitleMessage : string.Empty);
                }

                return string.Format("{0} ({1}) {2}", patientFullName, Result.Items.Count, !IsEnabled || IsNotLinkedToDis || IsDeceased ? Result.ExtraTitleMessage : string.Empty);
            }
        }

        public override bool IsDisabled
        {
            get { return Result.IsDisabled; }
        }

        public override bool IsEnabled
        {
            get { return !Result.IsDisabled; }
        }

        public override bool IsNotLinkedToDis
        {
            get { return ! Result.IsPatientLinkedToDis; }
        }

        public bool IsDeceased
        {
            // A missing patient or status gives false instead of throwing.
            get { return _patient != null && _patient.Status != null && _patient.Status.State == TypeState.Deceased; }
        }

        public bool IsDeletable
        {
            // Either the role access or a deceased patient is enough to make the row deletable.
            get { return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.DeleteEhrTransactions) || IsDeceased; }
        }

        public PatientSummaryDataContract Patient
        {
            get { return _patient; }
            set
            {
                _patient = value;
                RaisePropertyChanged(() => Patient);
                RaisePropertyChanged(() => DisplayText);
            }
        }

        public override bool DetailsLoading
        {
            get { return _detailsLoading; }
            set
            {
                _detailsLoading = value;
                RaisePropertyChanged(() => DetailsLoading);
            }
        }

        public void LoadDetail()
        {
            OnExpand();
        }

        protected override void OnExpand()
        {
            // Skips the request when details already exist or a load is still running, so repeated
            // expansions send at most one call.
            if (!DetailsLoaded && !DetailsLoading)
            {
                DetailsLoading = true;
                if (LoadingAction != null)
                    LoadingAction(true);
                TransactionController.LoadTransactionDetailsAsync(Result, LoadScheduledTransactionDetailsCallback);
            }
        }

        public void LoadScheduledTransactionDetailsCallback(IEnumerable<ScheduledTransactionDataContract> scheduledTransactions)
        {
            // Items are replaced first because the loop below builds the children from
            // Result.Items, and ItemCount and the count in DisplayText then reflect the loaded
            // details.
            UpdateScheduledTransactionSearchResultItems(scheduledTransactions);

            // Cleared before re-adding so that a repeated callback does not duplicate children.
            TransactionDetailTreeItems.Clear();
            foreach (var scheduledTransaction in Result.Items)
            {
                // Each child is resolved from the container with its transaction injected through
                // a DependencyOverride, and its ItemChecked events are relayed through
                // FireItemChecked.
                var scheduledTransactionItemViewModel = ViewModelFactory.ViewModelContainer.Resolve<TransactionDetailTreeItemViewModel>(
                    new DependencyOverride<ScheduledTransactionDataContract>(scheduledTransaction));

                scheduledTransactionItemViewModel.ItemChecked += FireItemChecked;

                TransactionDetailTreeItems.Add(scheduledTransactionItemViewModel);
            }
            RaisePropertyChanged(() => TransactionDetailTreeItems);

            // The flags are reset only after the children are in place; DetailsLoaded set to true
            // turns later expansions into no-ops.
            DetailsLoaded = true;
            DetailsLoading = false;
            if (LoadingAction != null)
                LoadingAction(false);
        }

        private void UpdateScheduledTransactionSearchResultItems(IEnumerable<ScheduledTransactionDataContract> scheduledTransactions)
        {
            // Modifies the shared search result in place rather than keeping a separate list.
            Result.Items.Clear();
            Result.Items.AddRange(scheduledTransactions);
        }

        protected override void InitializeTreeItemsCollectionItem()
        {
        }

        public override int ItemCount
        {
            get { return Result.Items.Count; }
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // The children hold localized text too, so each one gets the new culture after the
            // base has updated.
            foreach (var itemViewModel in TransactionDetailTreeItems)
            {
                itemViewModel.OnLanguageChange(culture);
            }
        }

        public PrescriptionTransactionGroupTreeItemViewModel Group { get; set; }

        /// <summary>
        /// Hides the base Checked with new, so writes made through a base-typed reference skip the
        /// group update. An unchanged value returns early, so setting the same state does not
        /// notify the group again.
        /// </summary>
        public new bool Checked
        {
            get { return base.Checked; }
            set
            {
                if (base.Checked == value)
                {
                    return;
                }
                base.Checked = value;
                if (Group != null)
                {
                    Group.UpdateGroupChecked(value);
                }
            }
        }
    }
}
