#region Using Directives

using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Resources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientClinicalProblemsHistoryDataModel;

#endregion

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Represents the Clinical Problem History ViewModel
    /// </summary>
    public class PatientClinicalProblemsHistoryViewModel : HistoryViewModel<IPatientClinicalProblemsHistoryGridViewItemModel, DisClinicalProblemsDataContract>,
        IPatientClinicalProblemsHistoryViewModel
    {
        #region Member Variables
        private ICollectionView _clinicalProblemCollectionView;
        #endregion
        #region Constructors

        /// <summary>
        /// Constructor to pass the name of this class to the base class constructor
        /// </summary>
        public PatientClinicalProblemsHistoryViewModel()
            : base(typeof(PatientClinicalProblemsHistoryViewModel).Name)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Creates and assign the binding for the data-model to view-model
        /// </summary>
        /// <param name="binding">the binding data-contract to be used by the viewmodel</param>
        public override void AssignBinding(List<DisClinicalProblemsDataContract> binding)
        {
            //Assign model collection to model.
            AssignCollection(binding != null ? binding.ToArray() : new DisClinicalProblemsDataContract[0]);

            //Notify the view items of the view-model items changed
            RaisePropertyChanged(() => Binding);
            // CollectionView is rebuilt on every read, so this notification makes the grid pick up
            // a fresh view over the new binding.
            RaisePropertyChanged(() => CollectionView);
        }

        /// <summary>
        /// Observable Collection of clinical problem grid item view models ordered by DIS number
        /// </summary>
        public override ObservableConcurrentCollection<IPatientClinicalProblemsHistoryGridViewItemModel> DataModelCollection
        {
            get
            {
                if (Binding != null)
                {
                    // Each read of this property builds new row view models from Binding, so row
                    // state is not kept between reads.
                    List<IPatientClinicalProblemsHistoryGridViewItemModel> ClinicalProblem = Binding.Select(
                        clinicalProblem =>
                        {
                            IPatientClinicalProblemsHistoryGridViewItemModel patientClinicalProblem = ViewModelFactory.GetViewModelFactory<IPatientClinicalProblemsHistoryGridViewItemModel>();
                            patientClinicalProblem.SetCurrentDisClinicalProblems(GetDataContract(clinicalProblem));
                            return patientClinicalProblem;
                        }).ToList();
                    // Rows are sorted by DisNumber in ascending order; rows with equal numbers
                    // keep their order from Binding.
                    return new ObservableConcurrentCollection<IPatientClinicalProblemsHistoryGridViewItemModel>(
                                      ClinicalProblem.OrderBy(x => (GetDataContract(x)).DisNumber));
                }
                return null;
            }
        }

        /// <summary>
        /// Get the view model collection as a WPF ICollectionView
        /// </summary>
        public override ICollectionView CollectionView
        {
            get {
                // The view wraps a copied list, so a separate view object exists for each read.
                // Adding or removing rows in the returned collection does not update the grid.
                _clinicalProblemCollectionView = DataModelCollection != null
                    ? CollectionViewSource.GetDefaultView(DataModelCollection.ToList())
                    : null;
                return _clinicalProblemCollectionView;
            }
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// Custom Authorization for this child View.
        /// </summary>
        /// <param name="requestType"></param>
        /// <param name="parameterCollection"></param>
        /// <returns></returns>
        protected override bool IsNavigationTarget(
            NavigationRequestType requestType,
            ViewParameterCollection parameterCollection)
        {
            // This view accepts every navigation request without any check.
            return true;
        }

        /// <summary>
        /// Set Current Clinical Problem to History Notes
        /// </summary>
        public void SetCurrentDisClinicalProblems(List<DisClinicalProblemsDataContract> disClinicalProblemsDataContract, bool isError, string resultIssues)
        {
            // Marked inactive and loading while dirty flags and bindings change, and switched back
            // only after the binding has been assigned.
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            IsError = isError;
            ResultIssues = resultIssues;
            //Assign dataContract to viewModel
            AssignBinding(disClinicalProblemsDataContract);

            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Retrieval of the Clinical Problem
        /// </summary>
        /// <returns>Returns the DisClinicalProblemDataContracts</returns>
        public List<DisClinicalProblemsDataContract> GetCurrentDisClinicalProblems()
        {
            // Binding must not be null here; there is no guard. Returns the data contracts in
            // Binding order, not the DisNumber order shown in the grid.
            List<DisClinicalProblemsDataContract> disClinicalProblemsCollection = Binding.Select
                    (GetDataContract).ToList();

            return disClinicalProblemsCollection;
        }

        /// <summary>
        /// Clear the property bindings.
        /// </summary>
        public void Clear()
        {
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            ResetBinding();

            IsError = false;
            ResultIssues = string.Empty;

            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Second Repository navigation method, old CheckIn accept was using this Navigation method
        /// </summary>
        /// <param name="requestType"></param>
        /// <param name="parameterCollection"></param>
        /// <returns></returns>
        protected override NavigationResult OnNavigatedTo(
            NavigationRequestType requestType,
            ViewParameterCollection parameterCollection)
        {
            // Any navigation that reaches this method always throws, so this view must be reached
            // by other means.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion
    }
}
