/*
 * Holds one row of a medical-condition update list: a condition name, an optional add or delete
 * action, a checkbox and, for add rows, a text of new condition names separated by semicolons.
 * Each time that text is set, the row rebuilds CdmSearchResults so that it maps only the names
 * still in the text to matching entries in NewMedicalConditionList. The visibility flags are
 * computed from ActionType and IsChecked.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.Presentation.Container;


namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class UpdatePatientFileMedicalConditionViewModel : ContainerViewModel
    {
        private bool _isChecked;
        private string _newMedicalConditions;

        /// <summary>
        /// Both collections start empty so that the first sync has something to read.
        /// </summary>
        public UpdatePatientFileMedicalConditionViewModel() : base(typeof(UpdatePatientFileMedicalConditionViewModel).Name)
        {
            this.NewMedicalConditionList = new ObservableCollection<object>();
            this.CdmSearchResults = new Dictionary<string, MedicalConditionSearchResultDataContract>();
        }

        public Guid? MedicalConditionUniqueId { get; set; }
        public string MedicalConditionName { get; set; }

        public MedicalConditionActionType? ActionType { get; set; }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                this.RaisePropertyChanged(() => this.IsChecked);
                // IsMandatoryIndicatorVisible is computed from IsChecked, so the view must also be
                // told that it may have changed.
                this.RaisePropertyChanged(() => this.IsMandatoryIndicatorVisible);
            }
        }

        public string DisplayText
        {
            get
            {
                // Both cases only break, so the result is MedicalConditionName for every action
                // type.
                if (this.ActionType.HasValue)
                {
                    switch (this.ActionType.Value)
                    {
                        case MedicalConditionActionType.Add:
                            break;
                        case MedicalConditionActionType.Delete:
                            // Delete rows show their name from
                            // MedicalConditionName.
                            break;
                    }
                }
                return this.MedicalConditionName;
            }
        }

        public bool IsCheckBoxVisible
        {
            // Rows with no action type are existing conditions with no requested change, so they
            // get no checkbox.
            get { return this.ActionType != null; }
        }

        public bool IsSearchBoxVisible
        {
            get { return this.ActionType == MedicalConditionActionType.Add; }
        }

        public bool IsMandatoryIndicatorVisible
        {
            // For example, a checked Add row gives true, while a checked Delete row gives false.
            get { return this.IsChecked && this.IsSearchBoxVisible; }
        }

        public string NewMedicalConditions
        {
            get { return _newMedicalConditions; }
            set
            {
                _newMedicalConditions = value;
                this.RaisePropertyChanged(() => this.NewMedicalConditions);
                // The value must not be null, because the sync splits it.
                this.SyncCdmSearchResults();
            }
        }

        public char NewMedicalConditionsDelimiter
        {
            get { return ';'; }
        }

        public ObservableCollection<object> NewMedicalConditionList { get; private set; }

        public Dictionary<string, MedicalConditionSearchResultDataContract> CdmSearchResults { get; set; }

        private void SyncCdmSearchResults()
        {
            // For example, "Asthma;;Gout" gives ["Asthma", "Gout"] because empty entries are
            // dropped, but tags are not trimmed, so " Gout" would be a separate key.
            var tagList = this.NewMedicalConditions.Split(new[] { this.NewMedicalConditionsDelimiter }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var tag in tagList)
            {
                // add search result
                if (!this.CdmSearchResults.ContainsKey(tag))
                {
                    // A tag is matched by the first search result whose Name equals it exactly; a
                    // tag with no match gets no entry and is checked again on the next set.
                    var searchResult = this.NewMedicalConditionList.FirstOrDefault(o => o is MedicalConditionSearchResultDataContract && ((MedicalConditionSearchResultDataContract)o).Name == tag) as MedicalConditionSearchResultDataContract;
                    if (searchResult != null)
                    {
                        this.CdmSearchResults.Add(tag, searchResult);
                    }
                }
            }

            // remove search result
            var tagToRemoveList = this.CdmSearchResults.Keys.Where(tag => !tagList.Contains(tag)).ToList();
            // The keys are copied with ToList first, because removing from the dictionary while
            // enumerating its Keys would throw.
            foreach (string tagToRemove in tagToRemoveList)
            {
                this.CdmSearchResults.Remove(tagToRemove);
            }
        }
    }
}
