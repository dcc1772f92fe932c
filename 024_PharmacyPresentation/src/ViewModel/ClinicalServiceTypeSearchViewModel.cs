/*
 * Provides autocomplete search over clinical service subtypes. Search builds criteria from the
 * typed text, the active province, today's date and a page size of 40, then hands them to the
 * controller with SearchCallback as the callback. SearchCallback unwraps each result's Detail and
 * passes those rows, with the total count, to the base SetSearchResults. The result grid's columns
 * are built at construction and rebuilt on every language change, so headers come from the current
 * resources.
 */
using System;
using Pharmacy.Presentation.ViewModel.Resources;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.ViewModel.Interface;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Controls;
using System.Windows.Data;
using Infrastructure.DataContract.Formatter;
using System.Linq;
using Pharmacy.Presentation.Helpers;
using Pharmacy.DataContract.Ressource;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// When use thisControl, we have to use command. However, if we need to customize something, there is two easy way
    /// the first is to override the method if possible
    /// the second is to add some functionality into the view directly.
    ///  
    /// </summary>
    public class ClinicalServiceTypeSearchViewModel: AutoCompleteSearchViewModel<ClinicalServiceSubTypeDataContract>, IClinicalServiceTypeSearchViewModel
    {
        /// <summary>
        /// Wrapped in Lazy so the factory runs only when a search or cancel first reads Controller,
        /// not while the view model is being constructed.
        /// </summary>
        private readonly Lazy<IClinicalServiceSubTypeSearchController> _controller;

        protected IClinicalServiceSubTypeSearchController Controller => _controller.Value;

        public ClinicalServiceTypeSearchViewModel(Func<IClinicalServiceSubTypeSearchController> controllerFactory) : base(typeof(ClinicalServiceTypeSearchViewModel).Name)
        {
            _controller = new Lazy<IClinicalServiceSubTypeSearchController>(controllerFactory);
            // Builds the columns once at creation; OnLanguageChange repeats the same call to pick
            // up new headers.
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        public bool IsCreatingPrescription { get; set; }

        protected override void CancelAllSearch()
        {
            // Cancels through the same search entry point, passing null criteria, a null callback
            // and direct set to false instead of calling a separate cancel method.
            Controller.SearchClinicalServiceSubType(null, null, false);
        }


        public void SearchCallback(AggregateSearchResultDataContract<ClinicalServiceSubTypeDataContract> result)
        {
            // If Results is null, the ?. hands null rows to SetSearchResults while ResultCount is
            // still passed as given.
            SetSearchResults(result.Results?.Select(p => p.Detail), result.ResultCount);
        }

        protected override void Search(bool direct = false)
        {
            // DateTime.Today is the local date, read on every search; the direct flag is passed
            // through unchanged.
            Controller.SearchClinicalServiceSubType(new ClinicalServiceSubTypeSearchCriteriaDataContract
            {
                Keywords = SearchString,
                Province = ViewModelFactory.ApplicationContext.ActiveProvince,
                ServiceDate = DateTime.Today,
                PageSize = 40
            }, SearchCallback, direct);
        }

        #region Change the language of the string
        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            // Replaces the column objects rather than editing their headers, so bindings see a
            // fresh collection in the new culture.
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        private bool _isDisabledCreation;
        public bool IsDisabledCreation
        {
            get
            {
                return _isDisabledCreation;
            }
            set
            {
                _isDisabledCreation = value;
                RaisePropertyChanged(() => IsDisabledCreation);
            }
        }


        private void InitializeDataGridColumns()
        {
            // Assigns a new collection on each call; earlier column instances are not reused.
            SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
            {
                new DataGridTextColumn
                {
                    // Binding paths are built from property names taken from lambdas, so they
                    // follow renames; with the current names the first column binds
                    // ClinicalServiceType.Description.Current and the second binds
                    // Description.Current.
                    Header = Resources.ClinicalServiceTypeSearchViewModel.ClinicalService_Header,
                    Binding = new Binding($"{PropertySupport.ExtractPropertyName<ClinicalServiceTypeDataContract>(() => new ClinicalServiceSubTypeDataContract().ClinicalServiceType)}.{PropertySupport.ExtractPropertyName<StringDataContract>(() => new ClinicalServiceSubTypeDataContract().ClinicalServiceType.Description)}.{PropertySupport.ExtractPropertyName<string>(() => new StringDataContract().Current)}")
                },
                new DataGridTextColumn
                {
                    Header = Resources.ClinicalServiceTypeSearchViewModel.Description_Header,
                    Binding = new Binding($"{PropertySupport.ExtractPropertyName<StringDataContract>(() => new ClinicalServiceSubTypeDataContract().Description)}.{PropertySupport.ExtractPropertyName<string>(() => new StringDataContract().Current)}")
                }
            };
        }
        #endregion
    }
}
