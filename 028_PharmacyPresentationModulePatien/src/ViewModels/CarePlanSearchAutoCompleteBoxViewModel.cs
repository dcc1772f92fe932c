/*
 * Provides an autocomplete box for care plan names. A search sends the typed text to the care plan
 * note controller, and the callback builds the result list shown in a one-column grid. The typed
 * text itself is kept as the first entry unless the first returned plan already has that name,
 * ignoring case. Client-side validation drives IsValidationError: it blocks searches and notifies
 * the owner through RaiseSaveIsEnable every time it is set.
 */
using System;
using System.Collections.Generic;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.ViewModel;
using CommonServiceLocator;
using Unity;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.Workflow;
using System.Windows.Controls;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System.Windows.Data;
using Pharmacy.DataContract.File.Enum;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class CarePlanSearchAutoCompleteBoxViewModel : AutoCompleteSearchViewModel<CarePlanDataContract>, ICarePlanSearchAutoCompleteBoxViewModel
    {

        #region Events

        /// <summary>
        /// Holds the list most recently built by SearchCallback, which Results returns.
        /// </summary>
        private List<CarePlanDataContract> _results;

        #endregion

        #region Fields

        private readonly Lazy<IPatientCarePlanNoteController> _controller;

        /// <summary>
        /// Set by the owner; invoked every time IsValidationError is assigned, so it must be set
        /// before validation runs.
        /// </summary>
        public RaiseSaveIsEnableDelegate RaiseSaveIsEnable;
        #endregion

        #region Properties

        protected IPatientCarePlanNoteController Controller => _controller.Value;

        #endregion

        #region Constructor

        public CarePlanSearchAutoCompleteBoxViewModel(Func<IPatientCarePlanNoteController> controllerFactory)
            : base(typeof(CarePlanSearchAutoCompleteBoxViewModel).Name)
        {
            _controller = new Lazy<IPatientCarePlanNoteController>(controllerFactory);
            MustValidateOnClientSide = true;

            // The grid columns are WPF objects, so they are built on the UI thread, both here and
            // on language change.
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        #endregion

        #region Public/Internal Methods/Props


        /// <summary>
        /// Associates SearchString with the Name member of CarePlanDataContract.
        /// </summary>
        [DataContractAssociation(typeof(CarePlanDataContract), "Name")]
        public virtual string SearchString
        {
            get => base.SearchString;
            set => base.SearchString = value;
        }

        private bool _validationError;

        public bool IsValidationError {
            get => _validationError;
            // Each assignment invokes RaiseSaveIsEnable, even when the value does not change.
            private set {
                _validationError = value;
                RaiseSaveIsEnable();
            }
        }
        #endregion

        #region Protected Methods
        protected override void CancelAllSearch()
        {
            // Passing a null search text and a null callback is how pending searches are
            // cancelled.
            Controller.SearchExistingCarePlanNames(null, null, false);
        }

        protected override void Search(bool direct = false)
        {
            ExecuteSearch(direct);
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteSearch(bool direct)
        {
            // A string that failed validation is never sent to the controller.
            if (IsValidationError)
                return;

            Controller.SearchExistingCarePlanNames(SearchString, SearchCallback, direct);
        }

        #endregion

        /// <summary>
        /// Example: with "diab" typed and ["Diabetes"] returned, the list is [diab, Diabetes]. With
        /// ["DIAB", "Diabetes"] returned, the typed entry is removed, leaving [DIAB, Diabetes].
        /// With null or empty input, only the typed entry remains.
        /// </summary>
        public void SearchCallback(List<CarePlanDataContract> carePlans)
        {
            var firstResult = false;
            var results = new List<CarePlanDataContract>
            {
                new CarePlanDataContract
                {
                    Name = SearchString
                }
            };

            if (carePlans != null && carePlans.Count > 0)
            {
                results.AddRange(carePlans);
                if (carePlans.Count >= 1)
                {
                    if (carePlans[0].Name.Equals(SearchString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        firstResult = true;
                    }
                }
            }

            if (firstResult)
            {
                // Index 0 is always the typed-text entry, so removing it avoids listing the same
                // name twice.
                results.RemoveAt(0);
            }

            _results = results;
            SetSearchResults(results.Count > 0 ? results : null);
        }

        /// <summary>
        /// Starts a search and returns whatever _results holds at that point, which is the list
        /// stored by the latest SearchCallback.
        /// </summary>
        public List<CarePlanDataContract> Results()
        {
            Search();
            return _results;
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        private void InitializeDataGridColumns()
        {
            SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
            {
                new DataGridTextColumn
                {
                    // The header text comes from the localized resources, which is why the columns
                    // are rebuilt when the language changes.
                    Header = ViewModels.Resources.CarePlanSearchAutoCompleteBoxViewModel.Header,
                    Binding = new Binding(PropertySupport.ExtractPropertyName(() => new CarePlanDataContract().Name))
                }
            };
        }

        protected override string Validate(string propertyName)
        {
            var result = base.Validate(propertyName);
            // Any non-null validation message marks the box invalid, and a null one clears it.
            IsValidationError = result != null;

            return result;
        }

    }
}
