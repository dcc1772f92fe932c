/*
 * Compares the patient's current Quebec provincial health card with the card changes in a task
 * item's coverage plan list, records whether the user chooses to apply them, and writes the
 * outcome into the update workflow parameters. LoadData sorts the plan list into one case and sets
 * the requested number and several flags. The display-text properties and
 * HasRamqProvincialHealthCardRequestedChanges are computed from those values. HasRequestedChanges,
 * MustShowNoChangeSelectedWarning and AssignUpdateData read the same state, so LoadData must run
 * first for their answers to mean anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Converter;
using System.ComponentModel;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Resources;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Unity;
using Infrastructure.DataContract.Common;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Pharmacy.DataContract.TaskItem;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// Overrides HasRequestedChanges, MustShowNoChangeSelectedWarning and AssignUpdateData from
    /// UpdatePatientFileBaseViewModel, all driven by the state LoadData leaves behind.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<UpdatePatientFileProvincialHealthCardViewModel, IUpdatePatientFileProvincialHealthCardViewModel>))]
    public class UpdatePatientFileProvincialHealthCardViewModel : UpdatePatientFileBaseViewModel, IUpdatePatientFileProvincialHealthCardViewModel
    {
        /// <summary>
        /// Backing fields for the two support flags; IsCardUpdateSupported reads them directly
        /// rather than through the properties.
        /// </summary>
        private bool _IsUpdateTypeSupported;
        private bool _IsProvincialHealthCardSupported;
        /// <summary>
        /// Backing field for UpdatePatientProvincialHealthCard, the choice to apply the requested
        /// card change; it gates both update flags in AssignUpdateData.
        /// </summary>
        private bool _updatePatientProvincialHealthCard;
        
        public UpdatePatientFileProvincialHealthCardViewModel()
            : base(typeof(UpdatePatientFileProvincialHealthCardViewModel).Name)
        {
        }

        public void LoadData(PatientDataContract patient, List<TaskItemPayloadCoveragePlanDataContract> coveragePlanList)
        {
            // A null or empty plan list returns before anything is set or notified, so values from
            // an earlier call stay in place.
            if (coveragePlanList == null || coveragePlanList.Count == 0)
            {
                return;
            }

            // The current provincial card is the first patient card whose third party matches
            // ConstantUniqueIds.RamqThirdPartyUniqueId; a null PatientCardCollection yields null
            // here instead of throwing.
            var currentRamqInsuranceCard = patient.PatientCardCollection?.FirstOrDefault(pc => pc.ThirdPartyUniqueId == ConstantUniqueIds.RamqThirdPartyUniqueId);
            LocalPatientProvincialHealthCard = patient.PrimaryPhn();
            IsLocalPatientProvincialCoverageActive = (currentRamqInsuranceCard != null && currentRamqInsuranceCard.Status == TypeState.Active);
            // This is only looked up when local coverage is active: a Delete entry whose PatPlnId
            // matches that card's UniqueId text. Otherwise it stays null. When present, it marks
            // the coverage-removal cases below.
            var currentIrrelevantCoveragePlanCondition =
                IsLocalPatientProvincialCoverageActive ?
                    coveragePlanList.FirstOrDefault(cp => cp.PatPlnId == currentRamqInsuranceCard.UniqueId.ToString() && cp.CoveragePlanActionType == CoveragePlanActionType.Delete) : null;

            // The cases run only if the list has a provincial plan or the active card's coverage
            // is being deleted; otherwise no change is reported.
            if (coveragePlanList.Any(cp => cp.IsProvincialPlan) || currentIrrelevantCoveragePlanCondition != null)
            {
                // A Quebec provincial Add entry carries the new health number in ClientId.
                var addRamqCardFromPlanList = coveragePlanList.FirstOrDefault(cp => cp.IsProvincialPlan && cp.ProvincialPlanProv.HasValue && cp.ProvincialPlanProv.Value == EnumCanadaProvince.Quebec && cp.CoveragePlanActionType == CoveragePlanActionType.Add);
                // A paired entry is a non-provincial Add with the same client id per
                // IsClientIdEqual, sought only when the Quebec Add has a client id; its presence
                // selects the cases that update coverage along with the number.
                var removeRamqCardFromPlanList =
                    addRamqCardFromPlanList != null && addRamqCardFromPlanList.ClientIdSpecified ?
                        coveragePlanList.FirstOrDefault(cp => !cp.IsProvincialPlan && cp.ClientIdSpecified && IsClientIdEqual(cp.ClientId, addRamqCardFromPlanList.ClientId) && cp.CoveragePlanActionType == CoveragePlanActionType.Add)
                        : null;

                // Every flag is reset before the cases so a second LoadData call does not carry
                // over results from the first; each branch then sets only what differs.
                HasProvincialHealthCardRequestedChanges = false;
                IsPatientProvincialCoverageUpdateRequested = false;
                IsRequestedChangesPatientProvincialHealthCardDeleted = false;
                IsRequestedChangesPatientProvincialHealthCardCoverageDeleted = false;
                IsProvincialHealthCardSupported = true;
                IsUpdateTypeSupported = true;

                if (addRamqCardFromPlanList != null)
                {
                    if (removeRamqCardFromPlanList != null)
                    {
                        if (IsLocalPatientProvincialCoverageActive)
                        {
                            // With active local coverage, a paired entry carrying the local number
                            // means nothing changes; any other number becomes the requested card
                            // with a coverage update.
                            if (removeRamqCardFromPlanList.ClientId == LocalPatientProvincialHealthCard)
                            {
                                HasProvincialHealthCardRequestedChanges = false;
                            }
                            else
                            {
                                HasProvincialHealthCardRequestedChanges = true;
                                RequestedChangesPatientProvincialHealthCard = addRamqCardFromPlanList.ClientId;
                                IsPatientProvincialCoverageUpdateRequested = true;
                            }
                        }
                        else
                        {
                            // Without active local coverage, the paired Add always becomes a
                            // requested card plus coverage update, even when the number equals the
                            // local one.
                            HasProvincialHealthCardRequestedChanges = true;
                            RequestedChangesPatientProvincialHealthCard = addRamqCardFromPlanList.ClientId;
                            IsPatientProvincialCoverageUpdateRequested = true;
                        }
                    }
                    else if (addRamqCardFromPlanList.ClientIdSpecified && addRamqCardFromPlanList.ClientId != LocalPatientProvincialHealthCard)
                    {
                        // With no paired entry, a differing number is requested without a coverage
                        // update, so the requested text shows it as uninsured and AssignUpdateData
                        // leaves UpdateRamqPlanCoverage false.
                        HasProvincialHealthCardRequestedChanges = true;
                        RequestedChangesPatientProvincialHealthCard = addRamqCardFromPlanList.ClientId;
                    }
                    else
                    {
                        // A Quebec Add with no number, or with the local number, requests nothing.
                        HasProvincialHealthCardRequestedChanges = false;
                    }
                }
                else if (coveragePlanList.FirstOrDefault(cp => cp.IsProvincialPlan && cp.CoveragePlanActionType == CoveragePlanActionType.Add) != null)
                {
                    // A provincial Add for another province still counts as a change but is marked
                    // unsupported, which turns off IsCardUpdateSupported and the no-selection
                    // warning.
                    HasProvincialHealthCardRequestedChanges = true;
                    IsProvincialHealthCardSupported = false;
                }
                else
                {
                    // With no provincial Add at all, the remaining cases are deletions, checked
                    // against the patient's Quebec health number.
                    var ramqPhn = patient.PhnCollection.FirstOrDefault(p => p.Province == EnumCanadaProvince.Quebec);
                    if (ramqPhn != null && ramqPhn.Province == EnumCanadaProvince.Quebec && !string.IsNullOrWhiteSpace(ramqPhn.Phn))
                    {
                        // A provincial Delete whose PatPlnId matches the Quebec number's Id means
                        // the number itself is being removed.
                        var removeRamqCardIfInsurancePlanIsHonored = coveragePlanList.FirstOrDefault(cp => cp.IsProvincialPlan && cp.CoveragePlanActionType == CoveragePlanActionType.Delete && cp.PatPlnId == ramqPhn.Id.ToString());
                        if (removeRamqCardIfInsurancePlanIsHonored != null)
                        {
                            if (currentRamqInsuranceCard != null)
                            {
                                if (currentIrrelevantCoveragePlanCondition != null)
                                {
                                    // The active card's coverage entry is deleted as well, so the
                                    // number is kept and only coverage is marked deleted.
                                    HasProvincialHealthCardRequestedChanges = true;
                                    RequestedChangesPatientProvincialHealthCard = ramqPhn.Phn;
                                    IsRequestedChangesPatientProvincialHealthCardCoverageDeleted = true;
                                }
                                else
                                {
                                    // A card record exists but no coverage Delete matched it, so
                                    // the change is flagged while IsUpdateTypeSupported turns off.
                                    HasProvincialHealthCardRequestedChanges = true;
                                    IsUpdateTypeSupported = false;
                                }
                            }
                            else
                            {
                                // With no current card record, the number is removed and the
                                // Delete entry's ClientId becomes the requested number. The
                                // deleted flag then blanks the requested display text and makes
                                // IsRamqPlanCoverageActive false.
                                HasProvincialHealthCardRequestedChanges = true;
                                RequestedChangesPatientProvincialHealthCard = removeRamqCardIfInsurancePlanIsHonored.ClientId;
                                IsRequestedChangesPatientProvincialHealthCardDeleted = true;
                                IsPatientProvincialCoverageUpdateRequested = true;
                            }
                        }
                        else if (currentIrrelevantCoveragePlanCondition != null)
                        {
                            // Only the active coverage entry is deleted: the number stays and
                            // coverage is marked deleted, so the requested text reads as
                            // uninsured.
                            HasProvincialHealthCardRequestedChanges = true;
                            RequestedChangesPatientProvincialHealthCard = ramqPhn.Phn;
                            IsRequestedChangesPatientProvincialHealthCardCoverageDeleted = true;
                        }
                        else
                        {
                            // Provincial deletions that match neither the number nor the active
                            // card are flagged as changes of an unsupported update type.
                            HasProvincialHealthCardRequestedChanges = true;
                            IsUpdateTypeSupported = false;
                        }
                    }
                    else
                    {
                        // Without a non-blank Quebec number there is nothing to delete.
                        HasProvincialHealthCardRequestedChanges = false;
                    }
                }
            }
            else
            {
                HasProvincialHealthCardRequestedChanges = false;
            }

            // The display texts and HasRamqProvincialHealthCardRequestedChanges derive from
            // auto-properties that raise no notifications, so bindings are refreshed here once
            // every value is set.
            this.RaisePropertyChanged(() => this.LocalPatientProvincialHealthCardDisplayText);
            this.RaisePropertyChanged(() => this.RequestedChangesPatientProvincialHealthCardDisplayText);
            this.RaisePropertyChanged(() => this.HasRamqProvincialHealthCardRequestedChanges);
        }

        /// <summary>
        /// Callback the owner can set; the UpdatePatientProvincialHealthCard setter invokes it so
        /// the warning is re-evaluated after each change of the choice.
        /// </summary>
        public Action MustShowNoChangeSelectedWarningChanged { get; set; }

        #region IUpdatePatientFileBaseViewModel 

        public override bool HasRequestedChanges()
        {
            // Both conditions must hold: a case flagged a change, and the requested state actually
            // differs from the local one by number, coverage or deletion.
            return HasProvincialHealthCardRequestedChanges && HasRamqProvincialHealthCardRequestedChanges;
        }

        public override bool MustShowNoChangeSelectedWarning()
        {
            // Checks IsProvincialHealthCardSupported alone, so an unsupported update type on a
            // supported card still warns when the change is not chosen.
            return IsProvincialHealthCardSupported && !UpdatePatientProvincialHealthCard;
        }

        public override void AssignUpdateData(ref UpdateDirectPatientWorkflowParametersDataContract updateDirectPatientWorkflowParameters)
        {
            // The number update needs both a real difference and the user's choice.
            updateDirectPatientWorkflowParameters.UpdateRamqHealthNumber = HasRamqProvincialHealthCardRequestedChanges && UpdatePatientProvincialHealthCard;
            // The requested number is copied even when UpdateRamqHealthNumber is false.
            updateDirectPatientWorkflowParameters.RamqHealthNumber = RequestedChangesPatientProvincialHealthCard;
            // Coverage is updated only in cases that set a coverage update or a coverage deletion;
            // a plain number change from an unpaired Quebec Add leaves this false.
            updateDirectPatientWorkflowParameters.UpdateRamqPlanCoverage = HasRamqProvincialHealthCardRequestedChanges && UpdatePatientProvincialHealthCard && (IsPatientProvincialCoverageUpdateRequested || IsRequestedChangesPatientProvincialHealthCardCoverageDeleted);
            // Coverage stays active when a number is requested and neither deletion flag is set.
            // Example: the no-card-record deletion case sets the deleted flag, so this is false
            // although a number is present.
            updateDirectPatientWorkflowParameters.IsRamqPlanCoverageActive = !string.IsNullOrWhiteSpace(RequestedChangesPatientProvincialHealthCard) && !IsRequestedChangesPatientProvincialHealthCardDeleted && !IsRequestedChangesPatientProvincialHealthCardCoverageDeleted;

        }

        #endregion

        public void ClearAll()
        {
            // Resets the shown values, the change flag, both support flags and the choice. The
            // deletion and coverage-update flags keep their values until LoadData next resets
            // them, and the computed display texts are not re-notified.
            LocalPatientProvincialHealthCard = null;
            IsLocalPatientProvincialCoverageActive = false;
            RequestedChangesPatientProvincialHealthCard = null;
            HasProvincialHealthCardRequestedChanges = false;
            IsProvincialHealthCardSupported = false;
            IsUpdateTypeSupported = false;
            UpdatePatientProvincialHealthCard = false;
        }

        #region properties

        public string LocalPatientProvincialHealthCard { get; set; }
        /// <summary>
        /// Selects Insured or Uninsured in the local display text; when false, it alone makes
        /// HasRamqProvincialHealthCardRequestedChanges true.
        /// </summary>
        public bool IsLocalPatientProvincialCoverageActive { get; set; }

        public string LocalPatientProvincialHealthCardDisplayText
        {
            get
            {
                return FormatHealthCardDisplayText(LocalPatientProvincialHealthCard, IsLocalPatientProvincialCoverageActive);
            }
        }

        public bool IsUpdateTypeSupported
        {
            get
            {
                return _IsUpdateTypeSupported;
            }

            // Each support setter notifies itself, its sibling and IsCardUpdateSupported, because
            // the combined value depends on both fields.
            set
            {
                _IsUpdateTypeSupported = value;
                this.RaisePropertyChanged(() => this.IsCardUpdateSupported);
                this.RaisePropertyChanged(() => this.IsUpdateTypeSupported);
                this.RaisePropertyChanged(() => this.IsProvincialHealthCardSupported);
            }
        }

        public bool IsProvincialHealthCardSupported
        {
            get
            {
                return _IsProvincialHealthCardSupported;
            }

            set
            {
                _IsProvincialHealthCardSupported = value;
                this.RaisePropertyChanged(() => this.IsCardUpdateSupported);
                this.RaisePropertyChanged(() => this.IsUpdateTypeSupported);
                this.RaisePropertyChanged(() => this.IsProvincialHealthCardSupported);
            }
        }

        public bool IsCardUpdateSupported
        {
            get
            {
                return _IsProvincialHealthCardSupported && _IsUpdateTypeSupported;
            }
        }

        public bool HasProvincialHealthCardRequestedChanges { get;  set; }
        /// <summary>
        /// Set by LoadData for cases that change the number together with its coverage; it selects
        /// the Insured label for the requested text and enables UpdateRamqPlanCoverage.
        /// </summary>
        private bool IsPatientProvincialCoverageUpdateRequested { get; set; }
        public bool IsRequestedChangesPatientProvincialHealthCardDeleted { get; set; }
        public bool IsRequestedChangesPatientProvincialHealthCardCoverageDeleted { get; set; }
        public string RequestedChangesPatientProvincialHealthCard { get; set; }

        public string RequestedChangesPatientProvincialHealthCardDisplayText
        {
            get
            {
                // A deleted card shows nothing; otherwise the requested number is labelled insured
                // only when a coverage update is requested, so the coverage-deleted case reads as
                // uninsured.
                if (IsRequestedChangesPatientProvincialHealthCardDeleted)
                {
                    return string.Empty;
                }
                else if (IsPatientProvincialCoverageUpdateRequested)
                {
                    return FormatHealthCardDisplayText(RequestedChangesPatientProvincialHealthCard, true);
                }
                else
                {
                    return FormatHealthCardDisplayText(RequestedChangesPatientProvincialHealthCard, false);
                }
            }
        }

        public bool HasRamqProvincialHealthCardRequestedChanges
        {
            get
            {
                // True when IsDifferent reports the numbers as differing, when local coverage is
                // inactive, or when either deletion flag is set; with inactive local coverage,
                // even an identical number counts as a change.
                return IsDifferent(LocalPatientProvincialHealthCard, RequestedChangesPatientProvincialHealthCard)
                    || IsLocalPatientProvincialCoverageActive == false 
                    || IsRequestedChangesPatientProvincialHealthCardDeleted
                    || IsRequestedChangesPatientProvincialHealthCardCoverageDeleted;
            }
        }

        public bool UpdatePatientProvincialHealthCard
        {
            get
            {
                return _updatePatientProvincialHealthCard;
            }
            set
            {
                // The binding is notified first, then the callback runs, so the owner sees the new
                // value when it re-checks the warning.
                _updatePatientProvincialHealthCard = value;
                this.RaisePropertyChanged(() => this.UpdatePatientProvincialHealthCard);
                if (MustShowNoChangeSelectedWarningChanged != null) MustShowNoChangeSelectedWarningChanged();
            }
        }
        #endregion

        private string FormatHealthCardDisplayText(string healthCard, bool isCoverageActive)
        {
            // Produces the number, a line break, then the localized Insured or Uninsured resource;
            // String.Format turns a null number into an empty string, leaving only the break and
            // the label.
            return String.Format("{0}{1}{2}", healthCard, Environment.NewLine, isCoverageActive ? Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.UpdatePatientFileProvincialHealthCardViewModel.Insured : Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.UpdatePatientFileProvincialHealthCardViewModel.Uninsured);
        }
    }
}
