/*
 * Holds one ClinicalProblemsDataContract and exposes it as read-only display values for a profile
 * simulator row. SetProfileSimulatorClinicalProblemData binds the contract and the active flag,
 * and AssignDataContext copies the bound values back onto a caller's contract. Severity and
 * Certainty are looked up as localized text in CDM reference lists on every read, through a data
 * handler resolved from the Unity container. Both navigation overrides throw, so data reaches this
 * view model only through the setter method.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.ViewModel.Interface;
using Unity;
using System;
using System.Linq;

namespace Pharmacy.Presentation.ViewModel
{
    public class ProfileSimulatorClinicalProblemViewModel : ContainerViewModel, IProfileSimulatorClinicalProblemViewModel
    {
        #region Constructor

        public ProfileSimulatorClinicalProblemViewModel() : base(typeof(ProfileSimulatorClinicalProblemViewModel).Name)
        {
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// CDM data handler instance
        /// </summary>
        private DataHandler.ICdmDataHandler CdmDataHandler { get { return global::CommonServiceLocator.ServiceLocator.Current.GetInstance<global::Unity.IUnityContainer>().Resolve<DataHandler.ICdmDataHandler>(); } }
        #endregion

        #region Public Getter Properties

        /// <summary>
        /// Set from the contract's Status when data is bound and turned back into Active or
        /// Inactive by AssignDataContext. Changing it does not touch ClinicalProblems until that
        /// copy-back runs.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets the name of the substance (clinical condition) name.
        /// </summary>
        public string Substance { get { return ClinicalProblems.Name; } }

        /// <summary>
        /// The type of the clinical problems.
        /// </summary>
        public string Type { get { return ClinicalProblemsTypeConverter.GetLocalizeText(ClinicalProblems.Type); } }

        /// <summary>
        /// Gets the name of the severity.
        /// </summary>
        public string Severity
        {
            get
            {
                // Each read resolves the data handler again and scans every severity row, matching
                // StandardValue against the integer value of the problem's Severity.
                var row = CdmDataHandler.ReadAllSeverity().FirstOrDefault(i => i.StandardValue == (int)ClinicalProblems.Severity);
                // Gives an empty string when no row matches or the matching row has no Text.
                return row != null && row.Text != null ? row.Text.Current : string.Empty;
            }
        }

        /// <summary>
        /// Gets the name of the certainty.
        /// </summary>
        public string Certainty
        {
            get
            {
                // Same lookup as Severity, but in the certainty list and keyed on the integer
                // value of Certainty.
                var row = CdmDataHandler.ReadAllCertainty().FirstOrDefault(i => i.StandardValue == (int)ClinicalProblems.Certainty);
                return row != null && row.Text != null ? row.Text.Current : string.Empty;
            }
        }


        /// <summary>
        /// Gets the Active Date
        /// </summary>
        public DateTime? ActiveDate { get { return ClinicalProblems.ActiveDate; } }

        /// <summary>
        /// Must be set before any display property is read, since Substance, Type, Severity,
        /// Certainty and ActiveDate all dereference it.
        /// </summary>
        public ClinicalProblemsDataContract ClinicalProblems { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Clears local dirty flags and sets view model's loading state.
        /// </summary>
        public void SetProfileSimulatorClinicalProblemData(ClinicalProblemsDataContract clinicalProblem)
        {
            // The dirty flags are cleared and the loading state is set before the new data is
            // bound, and the state is restored afterwards.
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            // A null argument leaves the previously bound ClinicalProblems and IsActive in place
            // and only resets the flags.
            if (clinicalProblem != null)
            {
                AssignBinding(clinicalProblem);
            }

            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Assign datacontext with bound value
        /// </summary>
        /// <param name="dataContract"></param>
        public void AssignDataContext(ref ClinicalProblemsDataContract dataContract)
        {
            // Every field is copied from the bound ClinicalProblems onto the caller's contract, so
            // ClinicalProblems must already be set.
            dataContract.Creation = this.ClinicalProblems.Creation;
            dataContract.Modification = this.ClinicalProblems.Modification;
            dataContract.CreationUserIdentifier = this.ClinicalProblems.CreationUserIdentifier;
            dataContract.ModificationUserIdentifier = this.ClinicalProblems.ModificationUserIdentifier;
            dataContract.IsFromCdm = this.ClinicalProblems.IsFromCdm;
            dataContract.ItemCode = this.ClinicalProblems.ItemCode;
            dataContract.Name = this.ClinicalProblems.Name;
            dataContract.Note = this.ClinicalProblems.Note;
            dataContract.Severity = this.ClinicalProblems.Severity;
            dataContract.Type = this.ClinicalProblems.Type;
            dataContract.Certainty = this.ClinicalProblems.Certainty;
            // Status is the only value taken from the view model's IsActive rather than from the
            // bound contract.
            dataContract.Status = IsActive ? ClinicalInformationItemStatus.Active : ClinicalInformationItemStatus.Inactive;
            dataContract.ActiveDate = this.ClinicalProblems.ActiveDate;
            dataContract.Refute = this.ClinicalProblems.Refute;
            dataContract.Informant = this.ClinicalProblems.Informant;
            dataContract.Responsible = this.ClinicalProblems.Responsible;
            dataContract.AdverseReaction = this.ClinicalProblems.AdverseReaction;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Assign Clinical problems to view model bindings
        /// </summary>
        /// <param name="clinicalProblems">The clinical problems</param>
        private void AssignBinding(ClinicalProblemsDataContract clinicalProblems)
        {
            IsActive = clinicalProblems.Status == ClinicalInformationItemStatus.Active;
            ClinicalProblems = clinicalProblems;
        }

        #endregion

        protected override Presentation.ViewModelService.Navigation.NavigationResult OnNavigatedTo(Presentation.ViewModelService.Navigation.NavigationRequestType requestType, Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            // Navigation to this view model throws RequestNavigateDeprecatedException, carrying
            // the type and the request type; callers use SetProfileSimulatorClinicalProblemData
            // instead.
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        protected override bool IsNavigationTarget(Presentation.ViewModelService.Navigation.NavigationRequestType requestType, Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            // The target check throws the same exception instead of returning true or false.
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }
    }
}
