/*
 * Abstract editor view model for a patient's clinical information item. It adds a lazily created
 * history view model, a history command, severity, certainty and section switches that derived
 * editors can override, and a map from search-result names to their data contracts. The history
 * command is enabled only when ItemsList has entries and the first bound item has a DisNumber. For
 * a new item, SyncCdmSearchResults keeps CdmSearchResults in step with the delimited tag text by
 * looking up matching contracts in ItemsList.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Patient;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
	/// <summary>
	/// TDataContract must derive from ClinicalInformationItemDataContract and have a parameterless
	/// constructor. The history and note grid view models must be reference types that implement
	/// their interfaces.
	/// </summary>
	public abstract class PatientDetailClinicalInformationBaseEditorViewModel<TDataContract, TTypeNoteGridViewModel, TTypeHistoryViewModel>
        : PatientClinicalInformationBaseEditorViewModel<TDataContract, TTypeNoteGridViewModel>
        where TDataContract : ClinicalInformationItemDataContract, new()
	    where TTypeHistoryViewModel : class, IHistoryViewModel
        where TTypeNoteGridViewModel : class, INoteGridViewModel
	{
        /// <summary>
        /// Keyed by tag text and filled only while the item is new, so for an existing item it
        /// stays as it was last left.
        /// </summary>
        Dictionary<string, DataContractBase> _cdmSearchResults;
		/// <summary>
		/// Lazy, so the history view model is built by the factory only on the first read of
		/// HistoryViewModel.
		/// </summary>
		readonly Lazy<TTypeHistoryViewModel> _historyViewModel;
        bool _isHistoryExpanded;
        ReportedReactionDataContract[] _reactionsList;

        public abstract bool IsHistoryVisible { get; }
	    public abstract void DoHistory();


        protected PatientDetailClinicalInformationBaseEditorViewModel(string viewModelName, Func<IPatientClinicalInformationController> controller)
            : base(viewModelName, controller)
		{
            // Prism's DelegateCommand runs CanDoHistory again only when RaiseCanExecuteChanged is
            // called, so a change to ItemsList or Binding does not refresh the button by itself.
            this.HistoryCommand = new DelegateCommand(this.DoHistory, this.CanDoHistory);
            this.ItemsList = new ObservableConcurrentCollection<object>();
            this._cdmSearchResults = new Dictionary<string, DataContractBase>();

			this._historyViewModel = this.GetViewModelFactory<TTypeHistoryViewModel>();
		}

		public DelegateCommand HistoryCommand { get; private set; }

        public TTypeHistoryViewModel HistoryViewModel
		{
			get
			{
				return this._historyViewModel.Value;
			}
		}

        public bool CanDoHistory()
        {
            // The DisNumber check runs only when ItemsList has entries, and First() throws if
            // Binding is empty at that point.
            return this.IsSectionDetailEnabled && !string.IsNullOrEmpty(this.Binding.First().DisNumber);
        }

        public bool IsHistoryExpanded
        {
            get
            {
                return this._isHistoryExpanded;
            }
            set
            {
                // The equality guard means a repeated assignment raises no PropertyChanged
                // notification.
                if(this._isHistoryExpanded != value)
                {
                    this._isHistoryExpanded = value;
                    this.RaisePropertyChanged(() => this.IsHistoryExpanded);
                }
            }
        }

        /// <summary>
        /// Reading HistoryViewModel forces lazy creation. A view model implementing both interfaces
        /// is cleared twice, and one implementing neither is left untouched.
        /// </summary>
        protected void ResetHistory()
        {
            if(this.HistoryViewModel is IPatientClinicalProblemsHistoryViewModel)
            {
                (this.HistoryViewModel as IPatientClinicalProblemsHistoryViewModel).Clear();
            }
            if(this.HistoryViewModel is IPatientMedicalConditionHistoryViewModel)
            {
                (this.HistoryViewModel as IPatientMedicalConditionHistoryViewModel).Clear();
            }
        }

        public virtual bool IsSeveritySectionEnabled { get { return false; } }
        public virtual bool IsSeverityListEnabled { get { return false; } }
        public virtual int? Severity { get; set; }
        public virtual ListItemDataContract[] SeverityList
        {
            get
            {
                return null;
            }
        }

        public virtual ObservableCollection<ListItemDataContract> SeverityListObservable
        {
            get
            {
                return null;
            }
        }

        public virtual bool IsSectionDateEnabled { get { return false; } }
        public virtual bool IsSectionCertaintyEnabled { get { return false; } }
        public virtual bool IsSectionAdverseReaction { get { return false; } }
        public virtual bool IsSectionReportedReaction { get { return false; } }

        public virtual bool IsSeverityRequired
        {
            get
            {
                // Severity is required in every province except Ontario and Manitoba.
                return this.ViewModelFactory.ApplicationContext.ActiveProvince != EnumCanadaProvince.Ontario &&
                       this.ViewModelFactory.ApplicationContext.ActiveProvince != EnumCanadaProvince.Manitoba;
            }
        }

        public virtual bool IsCategoryRequired
        {
            get
            {
                return true;
            }
        }

        public virtual bool IsCertaintyRequired
        {
            get
            {
                // Uses the same province rule as IsSeverityRequired.
                return this.ViewModelFactory.ApplicationContext.ActiveProvince != EnumCanadaProvince.Ontario &&
                        this.ViewModelFactory.ApplicationContext.ActiveProvince != EnumCanadaProvince.Manitoba;
            }
        }

        public virtual bool IsUpdateReasonVisible
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsAdministrationRouteRequired
        {
            get
            {
                return true;
            }
        }

        public virtual bool IsSectionDescriptionRequired { get { return false; } }

        public virtual bool IsCertaintyInformationIndicatorVisible { get { return false; } }

        public ObservableConcurrentCollection<object> ItemsList { get; private set; }

        public bool IsSectionDetailEnabled
        {
            get
            {
                // False both when ItemsList is null and when it is empty, which in turn disables
                // the history command.
                return this.ItemsList != null && this.ItemsList.Any();
            }
        }

        public virtual bool IsRefuteVisible
        {
            get
            {
                // Binding is checked for null, but First() still throws if Binding exists and is
                // empty.
                return this.IsDisActivatedAndPatientIncluded && this.Binding != null && this.Binding.First().UniqueId != Guid.Empty;
            }
        }

        public virtual bool IsReactionsSectionVisible { get { return false; } }
        public ReportedReactionDataContract[] ReactionsList
        {
            get
            {
                return this._reactionsList;
            }
            set
            {
                // Unlike IsHistoryExpanded, this notifies on every set, even when the same array
                // is assigned again.
                this._reactionsList = value;
                this.RaisePropertyChanged(() => this.ReactionsList);
            }
        }

        public Dictionary<string, DataContractBase> CdmSearchResults
        {
            get
            {
                return this._cdmSearchResults;
            }
        }

        /// <summary>
        /// Makes the map's keys match the tags in tagName: it adds contracts for new tags and drops
        /// keys whose tag is gone.
        /// </summary>
        protected void SyncCdmSearchResults(string tagName)
        {
            // Existing items keep their map unchanged.
            if(!this.IsNewOne)
            {
                return;
            }

            // Empty pieces from doubled or trailing delimiters are dropped. A null tagName would
            // throw here.
            String[] tagList = tagName.Split(new[]{TagDelimiter}, StringSplitOptions.RemoveEmptyEntries);
            foreach(string tag in tagList)
            {
                if(!this._cdmSearchResults.ContainsKey(tag))
                {
                    // Matches by name against allergen, ingredient (via Name.Current) and medical
                    // condition search results. The first match in ItemsList wins, and items of
                    // any other type are ignored.
                    DataContractBase dataContract =
                        this.ItemsList.FirstOrDefault(
                            o =>
                                (o is AllergenSearchResultDataContract &&
                                 ((AllergenSearchResultDataContract)o).Name == tag) ||
                                (o is IngredientDataContract &&
                                 ((IngredientDataContract)o).Name.Current == tag) ||
                                (o is MedicalConditionSearchResultDataContract &&
                                 ((MedicalConditionSearchResultDataContract)o).Name == tag)) as DataContractBase;
                    // A tag with no matching item is skipped, so the map can hold fewer keys than
                    // there are tags.
                    if(dataContract != null)
                    {
                        this._cdmSearchResults.Add(tag, dataContract);
                    }
                }
            }

            // ToList copies the stale keys first, so removing them does not change the collection
            // being enumerated. Example: the map holds {A, B}, the tags are {B, C}, and C matches
            // an item; C is added above and A is removed here, leaving {B, C}.
            foreach(string tag in this._cdmSearchResults.Keys.Where(tag => !tagList.Contains(tag)).ToList())
            {
                this._cdmSearchResults.Remove(tag);
            }
        }

        public virtual bool AdverseReactionFieldVisibleForDis
        {
            get
            {
                // True only when DIS is active, the patient is included, and the derived editor
                // turns on the adverse reaction section.
                return this.IsDisActivatedAndPatientIncluded && this.IsSectionAdverseReaction;
            }
        }
    }
}
