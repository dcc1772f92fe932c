/*
 * Lists the patient's active insurance cards, excluding the one matching
 * ConstantUniqueIds.RamqThirdPartyUniqueId, as rows whose RemoveCoveragePlan flag selects them for
 * removal. It also marks the rows that the task item's plan list asks to delete and hands the
 * selected card ids to the update workflow. Each CoveragePlan row keeps a back reference to the
 * owning view model and calls RaiseApplyAllRequestedChanges whenever its flag changes; that
 * refreshes ApplyAllRequestedChanges and fires the warning callback. LoadData fills rows only into
 * an empty collection, so ClearAll must run before another patient is loaded.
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
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Unity;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Resources;
using System.Collections.ObjectModel;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.TaskItem;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Common;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// ParentViewModel must be set before RemoveCoveragePlan is assigned, because the setter calls
    /// the parent without a null check.
    /// </summary>
    public class CoveragePlan : ContainerViewModel
    {
        public CoveragePlan()
            : base(typeof(CoveragePlan).Name)
        {
        }

        public UpdatePatientFileRemoveInsurancePlansViewModel ParentViewModel { get; set; }

        public Guid CoveragePlanUniqueId { get; set; }
        public string InsurerName { get; set; }
        public string CardNumber { get; set; }
        public string Relationship { get; set; }
        /// <summary>
        /// Set by the parent's LoadData when a Delete entry names this card; only such rows are
        /// driven by ApplyAllRequestedChanges.
        /// </summary>
        public bool HasRequestedChanges { get; set; }
        
        private bool _removeCoveragePlan;
        public bool RemoveCoveragePlan
        {
            get
            {
                return _removeCoveragePlan;
            }
            set
            {
                _removeCoveragePlan = value;
                this.RaisePropertyChanged(() => this.RemoveCoveragePlan);
                // Notifies the parent so the select-all value and the warning callback follow
                // every row change.
                ParentViewModel.RaiseApplyAllRequestedChanges();
            }
        }
    }

    [TypeConverter(typeof(ViewModelConverter<UpdatePatientFileRemoveInsurancePlansViewModel, IUpdatePatientFileRemoveInsurancePlansViewModel>))]
    public class UpdatePatientFileRemoveInsurancePlansViewModel : UpdatePatientFileBaseViewModel, IUpdatePatientFileRemoveInsurancePlansViewModel
    {
        public UpdatePatientFileRemoveInsurancePlansViewModel()
            : base(typeof(UpdatePatientFileRemoveInsurancePlansViewModel).Name)
        {
            CoveragePlans = new ObservableCollection<CoveragePlan>();
        }

        public void LoadData(PatientDataContract patient, List<TaskItemPayloadCoveragePlanDataContract> coveragePlanList)
        {
            // Without cards, nothing is built or flagged and no notifications are raised.
            if (patient.PatientCardCollection == null || patient.PatientCardCollection.Any() == false)
            {
                return;
            }

            // A repeated LoadData keeps the existing rows and their RemoveCoveragePlan values,
            // since rows are only created when the collection is empty.
            if (!CoveragePlans.Any())
            {
                foreach (var card in patient.PatientCardCollection.Where(c => c.Status == TypeState.Active && c.ThirdPartyUniqueId != ConstantUniqueIds.RamqThirdPartyUniqueId))
                {
                    // Rows are resolved from the container and receive the back reference before
                    // anything can set RemoveCoveragePlan.
                    var newCoveragePlan = this.ViewModelFactory.ViewModelContainer.Resolve<CoveragePlan>();
                    newCoveragePlan.ParentViewModel = this;
                    newCoveragePlan.CoveragePlanUniqueId = card.UniqueId;
                    newCoveragePlan.InsurerName = card.ThirdPartyName;
                    newCoveragePlan.CardNumber = card.CardNumber();
                    newCoveragePlan.Relationship = card.Beneficiary.GetLocalizedText();
                    CoveragePlans.Add(newCoveragePlan);
                }
            }
            
            if (coveragePlanList != null)
            {
                if (coveragePlanList.Any(cp => cp.CoveragePlanActionType == CoveragePlanActionType.Delete))
                {
                    foreach (var coveragePlan in coveragePlanList.Where(cp => cp.CoveragePlanActionType == CoveragePlanActionType.Delete))
                    {
                        // PatPlnId is compared as text against Guid.ToString(), the lowercase
                        // hyphenated form, so an id in another format matches no row. Delete
                        // entries for cards without a row, such as inactive ones, are ignored.
                        if (CoveragePlans.FirstOrDefault(c => c.CoveragePlanUniqueId.ToString() == coveragePlan.PatPlnId) != null)
                        {
                            HasRemoveInsurancePlansRequestedChanges = true;
                            // A row flagged by an earlier call keeps its flag; only rebuilding the
                            // collection clears it.
                            CoveragePlans.First(c => c.CoveragePlanUniqueId.ToString() == coveragePlan.PatPlnId).HasRequestedChanges = true;
                        }
                    }
                }
            }

            this.RaisePropertyChanged(() => this.CoveragePlans);
            this.RaisePropertyChanged(() => this.ApplyAllRequestedChanges);
        }


        public Action MustShowNoChangeSelectedWarningChanged { get; set; }

        #region IUpdatePatientFileBaseViewModel 

        public override bool HasRequestedChanges()
        {
            return HasRemoveInsurancePlansRequestedChanges;
        }

        public override bool MustShowNoChangeSelectedWarning()
        {
            // True when no row is selected, including when there are no rows.
            return !CoveragePlans.Any(cp => cp.RemoveCoveragePlan);
        }

        public override void AssignUpdateData(ref UpdateDirectPatientWorkflowParametersDataContract updateDirectPatientWorkflowParameters)
        {
            // Returns the ids of every selected row, whether or not the plan list flagged it.
            updateDirectPatientWorkflowParameters.InsurancePlansToRemove = CoveragePlans != null ? CoveragePlans.Where(cp => cp.RemoveCoveragePlan).Select(cp => cp.CoveragePlanUniqueId).ToList() : new List<Guid>();
        }

        #endregion

        public void ClearAll()
        {
            // Row flags disappear with the rows; the MustShowNoChangeSelectedWarningChanged
            // callback is kept.
            CoveragePlans.Clear();
            HasRemoveInsurancePlansRequestedChanges = false;
        }


        #region Properties

        public ObservableCollection<CoveragePlan> CoveragePlans { get; set; }
        public bool HasRemoveInsurancePlansRequestedChanges { get; set; }

        #region ApplyAllPlans
        
        public void RaiseApplyAllRequestedChanges()
        {
            this.RaisePropertyChanged(() => this.ApplyAllRequestedChanges);
            if (MustShowNoChangeSelectedWarningChanged != null) MustShowNoChangeSelectedWarningChanged();
        }

        public bool ApplyAllRequestedChanges
        {
            get
            {
                if (CoveragePlans != null)
                {
                    // True when every flagged row is selected; with no flagged rows, All returns
                    // true, so the toggle reads as on.
                    return CoveragePlans.Where(cp => cp.HasRequestedChanges).All(cp => cp.RemoveCoveragePlan);
                }

                return false;
            }
            set
            {
                // Only flagged rows change. Each assignment runs the row setter, which calls back
                // into RaiseApplyAllRequestedChanges, so the callback fires once per flagged row
                // before the final notifications.
                CoveragePlans.ToList().ForEach(c =>
                {
                    if (c.HasRequestedChanges)
                    {
                        c.RemoveCoveragePlan = value;
                    }
                });

                this.RaisePropertyChanged(() => this.CoveragePlans);
                this.RaisePropertyChanged(() => this.ApplyAllRequestedChanges);
            }
        }

        #endregion

        #endregion
    }
}
