#region Using Directives

using System;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.ViewModel;

#endregion

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Represents the Medical Condition GridViewItemModel
    /// </summary>
    public class PatientMedicalConditionHistoryGridViewItemModel : HistoryGridViewItemModel<DisMedicalConditionDataContract>, IPatientMedicalConditionHistoryGridViewItemModel
    {
        #region Constructors

        /// <summary>
        /// Constructor for child class to call base class constructor with the name of this class.
        /// </summary>
        public PatientMedicalConditionHistoryGridViewItemModel(Func<ICdmDataHandler> cdmDataHandler)
			: base(typeof(PatientMedicalConditionHistoryGridViewItemModel).Name,cdmDataHandler)
		{
		}
        #endregion

        #region Overridden Properties

        /// <summary>
        /// Active date of medical condition
        /// </summary>
        public override string ActiveDate
        {
            // ClinicalInformation must be set before this is read. A MinValue date is shown as a
            // blank cell (null).
            get { return ClinicalInformation.ActiveDate != DateTime.MinValue ? ClinicalInformation.ActiveDate.Date.ToShortDateString() : null; }
        }

        /// <summary>
        /// End date of medical condition
        /// </summary>
        public override string EndDate
        {
            // With no end date the cell shows an empty string, whereas a missing active date gives
            // null.
            get { return ClinicalInformation.EndDate.HasValue ? ClinicalInformation.EndDate.Value.Date.ToShortDateString() : string.Empty; }
        }

        /// <summary>
        /// Returns wheter the Selected Item is a medical condition
        /// </summary>
        public override bool IsMedicalCondition
        {
            // Fixed at true, and never depends on the data, so every row of this type is treated
            // as a medical condition.
            get { return true; }
        }

        /// <summary>
        /// Stores the problem type (e.g. Medical Condition Or Medical Condition)
        /// </summary>
        public override string ProblemType
        {
            get { return ClinicalInformation == null ? null : MedicalConditionTypeConverter.GetLocalizeText(ClinicalInformation.Type); }
        }

        #endregion

        #region Methods: Override

        /// <summary>
        /// Take care that the DisMedicalConditionDataContract dataContract is correctly updated
        /// </summary>
        /// <param name="dataContract">DisMedicalConditionDataContract to be updated</param>
        public override void AssignDataContext(ref DisMedicalConditionDataContract dataContract)
        {
            // The caller's reference is replaced by this row's bound contract rather than having
            // its fields updated.
            dataContract = Binding;
        }

        /// <summary>
        /// Update the dataModel object in the PatientMedicalCondition as we would have change the wrapped model to match business rules
        /// </summary>
        public override void RefreshDataModel()
        {
        }

        /// <summary>
        /// Take care that the PatientMedicalCondition.Binding contains the same value as you expect to be persisted.
        /// in case of specific BindingBusinessRules that do not match the view-mdoel signature you should code in here.
        /// </summary>
        /// <param name="model">the new model to set to this view-model</param>
        public override void SetCurrentModel(DisMedicalConditionDataContract model)
        {
            // Uses the same setter as clinical problem rows, passing a medical condition contract.
            SetCurrentDisClinicalProblems(model);
        }

        /// <summary>
        /// To be used to set the dirty flag if their has been any change to els inside the row that is not one of the
        /// patient clinical problems binding properties.
        /// </summary>
        public override void SetDirtyRow()
        {
        }

        #endregion
    }
}
