/*
 * Drives an autocomplete search over medical conditions for the allergy and adverse reaction
 * control. Every query goes to a patient module controller that is created lazily on first use.
 * Search sends a first-page request whose results come back through SearchCallback and replace the
 * list, while LoadNextPage fetches a further page directly and appends it. Both build the same
 * criteria type from the current SearchString and the two overridable filter properties. The
 * single result grid column is built on the UI thread at construction and again on each language
 * change, so its header follows the current culture.
 */
using System;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Params;
using Pharmacy.Presentation.Module.Patient;
using Pharmacy.Presentation.Resources;
using Pharmacy.Presentation.ViewModel;
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using System.Windows.Data;
using Infrastructure.DataContract.Search;
using Pharmacy.Presentation.Module.Patient.Interface;
using Infrastructure.DataContract.Common;
using Microsoft.Practices.Prism.ViewModel;
using ReactionSearchResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.ReactionSearchViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// View model for Allergy/Adverse Reactions search control
    /// </summary>
    public class ReactionSearchViewModel : AutoCompleteSearchViewModel<MedicalConditionDataContract>, IReactionSearchViewModel
    {
        /// <summary>
        /// Lazy defers calling the controller factory until the first search, cancel or page load,
        /// and the instance it creates is then reused.
        /// </summary>
        private readonly Lazy<IPatientModuleController> _patientController;

        /// <summary>
        /// Gets the patient module controller.
        /// </summary>
        private IPatientModuleController PatientModuleController
        {
            get
            {
                return _patientController.Value;
            }
        }
        /// <summary>
        /// Defaults to no code-set filtering. Both search paths copy it into their criteria, so a
        /// derived class can override it to change every query.
        /// </summary>
        protected virtual bool FilterByCodeSet
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Copied into every search criteria object alongside FilterByCodeSet, and derived classes
        /// can override it.
        /// </summary>
        protected virtual Guid ThirdPartyUniqueId
        {
            get
            {
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReactionSearchViewModel"/> class.
        /// </summary>
        /// <param name="patientController">Patient controller</param>
        public ReactionSearchViewModel(Func<IPatientModuleController> patientController)
            : base(typeof(ReactionSearchViewModel).Name)
        {
            _patientController = new Lazy<IPatientModuleController>(patientController);

            // Grid columns are WPF objects, so they are created through the UI thread dispatcher
            // rather than on the constructing thread.
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        /// <summary>
        /// Cancel search method call
        /// </summary>
        protected override void CancelAllSearch()
        {
            //All searches will be interupted with a null parameter passed to the controller for searching.
            PatientModuleController.SearchMedicalCondition(null, null, false);
        }
        /// <summary>
        /// callback to search for Allergy/Adverse Reactions
        /// </summary>
        /// <param name="result">search results</param>
        public void SearchCallback(AggregateSearchResultDataContract<MedicalConditionDataContract> result)
        {
            // Each aggregate entry is unwrapped to its Detail. When Results is null, null is
            // passed on together with ResultCount.
            SetSearchResults(result.Results != null ? result.Results.Select(p => p.Detail).ToList() : null, result.ResultCount);
        }
        /// <summary>
        /// Gets the item shown when more results are available
        /// </summary>
        /// <returns></returns>
        protected override MedicalConditionDataContract GetMoreResultDataContract()
        {
            MedicalConditionDataContract moreResultItem = base.GetMoreResultDataContract();
            // The placeholder row gets an ellipsis as its name, which the grid shows through its
            // Name.Current binding.
            moreResultItem.Name = new StringDataContract("...");
            return moreResultItem;
        }

        /// <summary>
        /// Loads next page for search suggestion.
        /// </summary>
        /// <param name="pageNumber">The page number.</param>
        protected override void LoadNextPage(short pageNumber)
        {
            // The page number comes from the caller and the size from PageSize, unlike Search,
            // which always asks for page 1 with 10 items.
            var criteria = new MedicalConditionSearchCriteriaDataContract
            {
                Keywords = SearchString,
                PageNumber = pageNumber,
                PageSize = PageSize,
                FilterByCodeSet = FilterByCodeSet,
                ThirdPartyUniqueId = ThirdPartyUniqueId
            };

            var allergiesResult = this.PatientModuleController.SearchMedicalConditionLoadNextPage(criteria);
            // The returned page is appended to the existing results instead of replacing them.
            AddToSearchResults(allergiesResult.Results.Select(p => p.Detail));
        }

        /// <summary>
        /// Searches the specified direct.
        /// </summary>
        /// <param name="direct">if set to <c>true</c> [direct].</param>
        protected override void Search(bool direct = false)
        {
            var criteria = new MedicalConditionSearchCriteriaDataContract
            {
                Keywords = SearchString,
                PageNumber = 1,
                PageSize = 10,
                FilterByCodeSet = FilterByCodeSet,
                ThirdPartyUniqueId = ThirdPartyUniqueId
            };

            // The direct flag is passed through unchanged, and SearchCallback is handed over to
            // receive the results.
            this.PatientModuleController.SearchReaction(criteria, SearchCallback, direct);
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            // Headers are read from resources when the columns are built, so rebuilding them picks
            // up the new culture.
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        /// <summary>
        /// Initializes data grid columns.
        /// </summary>
        private void InitializeDataGridColumns()
        {
            // The binding path is made from the two extracted property names, giving
            // "Name.Current", so each row shows the condition's name text.
            var columns = new ObservableConcurrentCollection<DataGridColumn>
                              {
                                  new DataGridTextColumn
                                      {
                                          Header = ReactionSearchResources.Name,
                                          Binding = new Binding(string.Format("{0}.{1}",
                                              PropertySupport.ExtractPropertyName(() => new MedicalConditionDataContract().Name),
                                              PropertySupport.ExtractPropertyName(() => new StringDataContract().Current)))
                                      }
                              };

            // Assigning a new collection replaces all columns at once instead of editing the old
            // collection.
            this.SearchResultsDataGridColumns = columns;
        }
    }
}
