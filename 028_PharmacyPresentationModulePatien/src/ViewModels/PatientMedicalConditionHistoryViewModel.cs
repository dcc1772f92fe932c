using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Microsoft.Practices.Prism.Events;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Viewmodel class for the <see cref="IPatientMedicalConditionHistoryView"/> view.
    /// </summary>
    public class PatientMedicalConditionHistoryViewModel
        : HistoryViewModel<IPatientMedicalConditionHistoryGridViewItemModel, DisMedicalConditionDataContract>,
          IPatientMedicalConditionHistoryViewModel
    {
        #region Constructors 

        /// <summary>
        /// Constructs an instance of <see cref="PatientMedicalConditionHistoryViewModel"/>
        /// </summary>
        public PatientMedicalConditionHistoryViewModel()
            : base(typeof (PatientMedicalConditionHistoryViewModel).Name)
        {

        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Replaces the bound list with the given conditions; a null list is treated as empty
        /// rather than leaving the previous binding in place.
        /// </summary>
        public override void AssignBinding(List<DisMedicalConditionDataContract> binding)
        {
            AssignCollection(binding == null ? new DisMedicalConditionDataContract[0] : binding.ToArray(), false);

            // Both properties are recomputed from Binding on every read, so the view must be told
            // to re-query them after each assignment.
            RaisePropertyChanged(() => Binding);
            RaisePropertyChanged(() => CollectionView);
        }

        /// <summary>
        /// Builds a fresh collection on every get, one grid item per bound condition, ordered
        /// ascending by DisNumber; returns null when nothing has been bound yet.
        /// </summary>
        public override ObservableConcurrentCollection<IPatientMedicalConditionHistoryGridViewItemModel>
            DataModelCollection
        {
            get
            {
                if (Binding != null)
                {
                    var bindings = Binding.Select(medicalCondition =>
                        {
                            IPatientMedicalConditionHistoryGridViewItemModel gridViewItemModel =
                                ViewModelFactory.GetViewModelFactory<IPatientMedicalConditionHistoryGridViewItemModel>
                                        ();
                            // The item model receives the data contract for this condition, which
                            // is the value later used as the sort key.
                            gridViewItemModel.SetCurrentDisClinicalProblems(GetDataContract(medicalCondition));

                            return gridViewItemModel;
                        }).ToList();
                    // Sorting happens after projection, so the order reflects DisNumber and not
                    // the order the list arrived in.
                    return new ObservableConcurrentCollection<IPatientMedicalConditionHistoryGridViewItemModel>(
                        bindings.OrderBy(x => GetDataContract(x).DisNumber));
                }
                return null;
            }
        }

        #endregion

        #region Implementation of IClinicalInformationHistoryViewModel

        /// <summary>
        /// Gets the Medical condtion summary collection view.
        /// </summary>
        private ICollectionView _medicalConditionCollectionView;

        /// <summary>
        /// Each read rebuilds DataModelCollection and takes the default view of a new list copy, so
        /// sort or filter state set on an earlier view is not carried over.
        /// </summary>
        public override ICollectionView CollectionView
        {
            get
            {
                _medicalConditionCollectionView = (DataModelCollection != null) ? System.Windows.Data.CollectionViewSource.GetDefaultView(DataModelCollection.ToList()) : null;
                return _medicalConditionCollectionView;
            }
        }

        #endregion

        /// <summary>
        /// Determines if the specified requestType is the target of the view represented by this view model by asserting
        /// the correct interface for its flavour of view.
        /// </summary>
        /// <param name="requestType">The navigation request type</param>
        /// <param name="parameterCollection">The parameter collection to assert</param>
        /// <returns>True if this view model is the target of the specified requestType; False otherwise.</returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType,
                                                   ViewParameterCollection parameterCollection)
        {
            // Always claims to be the navigation target, whatever the request type or parameters.
            return true;
        }

        #region Implementation of IPatientProfileMedicalCondition

        /// <summary>
        /// Loads a new result set: dirty flags are cleared before the binding is replaced so the
        /// freshly loaded data is not reported as a user edit.
        /// </summary>
        public void SetCurrentDisMedicalCondition(List<DisMedicalConditionDataContract> disMedicalConditionDataContract, bool isError, string resultIssues)
        {
            // Loading stays true and Active false while the state is swapped, and both are
            // restored only at the end, in the reverse order.
            Active = false;
            Loading = true;

            ClearDirtyFlags();
            // The error flag and the result issues are stored together so the view can show why a
            // request failed alongside whatever conditions came back.
            IsError = isError;
            //Adding the result issue in the result property.
            ResultIssues = resultIssues;
            AssignBinding(disMedicalConditionDataContract);

            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Returns the view model to an empty state: no binding, no error and no result issues,
        /// using the same Active and Loading bracket as a load.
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
        /// Gets the data contracts for the current state of the binding.
        /// </summary>
        /// <returns>A list of data contracts representing the medical condition summary presented by this view model.</returns>
        public List<DisMedicalConditionDataContract> GetDisMedicalConditions()
        {
            // Binding is read without a null check here, unlike in DataModelCollection.
            return Binding.Select(GetDataContract).ToList();
        }

        #endregion

        /// <summary>
        /// Deprecated. Implemented to maintain compatibility with ICouroutineAware but this should be removed.
        /// </summary>
        protected override Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult OnNavigatedTo(Pharmacy.Presentation.ViewModelService.Navigation.NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            // Always throws; this navigation entry point is not used by this view model.
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }
    }
}
