/*
 * Wraps one MedicalConditionDataContract for display in the profile simulator. Most properties
 * read directly from it; Type is shown as localized text. SetCurrentMedicalCondition binds a
 * contract and its active flag. AssignDataContext rebuilds a contract from these display
 * properties, so MedicalConditions must be set before either reads them.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.ViewModel.Interface;
using System;

namespace Pharmacy.Presentation.ViewModel
{
    public class ProfileSimulatorMedicalConditionViewModel : ContainerViewModel, IProfileSimulatorMedicalConditionViewModel
    {
        #region Constructor

        public ProfileSimulatorMedicalConditionViewModel() : base(typeof(ProfileSimulatorMedicalConditionViewModel).Name)
        {
        }

        #endregion

        #region Public Getter Properties

        /// <summary>
        /// Taken from the contract's Status when data is bound and written back as Active or
        /// Inactive. It is kept apart from MedicalConditions so the flag can change before the
        /// copy-back.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets the name of the medical condition.
        /// </summary>
        public string Condition { get { return MedicalConditions.Name; } }

        /// <summary>
        /// The type of the medical condition.
        /// </summary>
        public string Type { get { return MedicalConditionTypeConverter.GetLocalizeText(MedicalConditions.Type); } }

        /// <summary>
        /// Gets the Active Date
        /// </summary>
        public DateTime? ActiveDate { get { return MedicalConditions.ActiveDate; } }

        /// <summary>
        /// Gets the End Date
        /// </summary>
        public DateTime? EndDate { get { return MedicalConditions.EndDate; } }

        public bool IsFromCdm { get { return MedicalConditions.IsFromCdm; } }

        public Infrastructure.DataContract.DataContractBase ItemCode { get { return MedicalConditions.ItemCode; } }

        public MedicalConditionDataContract MedicalConditions { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Assign medical condition to view model bindings
        /// </summary>
        /// <param name="medicalCondition">The medical condition</param>
        private void AssignBinding(MedicalConditionDataContract medicalCondition)
        {
            IsActive = medicalCondition.Status == ClinicalInformationItemStatus.Active;
            MedicalConditions = medicalCondition;
        }

        /// <summary>
        /// Accepts every request type and parameter set as a target, while OnNavigatedTo below
        /// throws for every request.
        /// </summary>
        protected override bool IsNavigationTarget(Presentation.ViewModelService.Navigation.NavigationRequestType requestType, Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            return true;
        }

        protected override Presentation.ViewModelService.Navigation.NavigationResult OnNavigatedTo(Presentation.ViewModelService.Navigation.NavigationRequestType requestType, Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        /// <summary>
        /// Sets the current medical condition, clearing local dirty flags while loading.
        /// </summary>
        /// <param name="medicalConditionDataContract"></param>
        public void SetCurrentMedicalCondition(MedicalConditionDataContract medicalConditionDataContract)
        {
            // Unlike the clinical problem view model, there is no null check here. AssignBinding
            // reads medicalConditionDataContract.Status, so a null argument throws.
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            AssignBinding(medicalConditionDataContract);

            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Assign datacontext with bound value
        /// </summary>
        /// <param name="dataContract"></param>
        public void AssignDataContext(ref MedicalConditionDataContract dataContract)
        {
            // Values come from the view model's properties, not the raw bound contract; only
            // Status, Name, Type, dates, IsFromCdm and ItemCode are written.
            dataContract.Status = IsActive ? ClinicalInformationItemStatus.Active : ClinicalInformationItemStatus.Inactive;
            dataContract.Name = this.Condition;
            // Type takes a round trip: the Type property turns the enum into localized text, and
            // GetEnumValue turns that text back into the enum.
            dataContract.Type = MedicalConditionTypeConverter.GetEnumValue(this.Type);
            // A missing ActiveDate is filled with the current UTC time, so the written contract
            // always has an active date.
            dataContract.ActiveDate = ActiveDate ?? DateTime.UtcNow;
            dataContract.EndDate = EndDate ?? null;
            dataContract.IsFromCdm = this.IsFromCdm;
            dataContract.ItemCode = this.ItemCode;
        }
        #endregion
    }
}
