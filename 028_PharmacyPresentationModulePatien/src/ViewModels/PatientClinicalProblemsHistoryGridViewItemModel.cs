#region Using Directives

using System;
using System.Linq;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.ViewModel;
using Resources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientClinicalProblemsHistoryDataModel;
using Infrastructure.DataContract.CDM;

#endregion

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Represents the Clinical Problem GridViewItemModel
    /// </summary>
    public class PatientClinicalProblemsHistoryGridViewItemModel : HistoryGridViewItemModel<DisClinicalProblemsDataContract>, IPatientClinicalProblemsHistoryGridViewItemModel
    {
        #region Member Variable

        private readonly ListItemDataContract[] _severityCollection;
        private readonly ListItemDataContract[] _certaintyCollection;
        private readonly ListItemDataContract[] _reportedReactionCollection;

        #endregion
        #region Constructors
        /// <summary>
        /// Child class Constructor to pass the name of this class to the base class constructor
        /// </summary>
        public PatientClinicalProblemsHistoryGridViewItemModel(Func<ICdmDataHandler> cdmDataHandler)
            : base(typeof(PatientClinicalProblemsHistoryGridViewItemModel).Name, cdmDataHandler)
        {
            // The factory is called once for each lookup table. The lists are read once here and
            // reused on every getter call, so later changes in the source do not reach an existing
            // row.
            _severityCollection = cdmDataHandler().ReadAllSeverity();
            _certaintyCollection = cdmDataHandler().ReadAllCertainty();
            _reportedReactionCollection = cdmDataHandler().ReadAllReactionCode();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Active date of clinical problem
        /// </summary>
        public override string ActiveDate
        {
            // DateTime.MinValue means no active date, and the cell is left blank (null).
            // ClinicalInformation must be set before this is read; unlike the other getters, there
            // is no null check.
            get { return ClinicalInformation.ActiveDate != DateTime.MinValue ? ClinicalInformation.ActiveDate.Date.ToShortDateString() : null; }
        }

        /// <summary>
        /// End date of clinical problem
        /// </summary>
        public override string EndDate
        {
            // Clinical problems never show an end date.
            get { return null; }
        }

        /// <summary>
        /// Stores whether the clinical information is MedicalCondition Or ClinicalProblem
        /// </summary>
        public override bool IsClinicalProblem
        {
            get { return true; }
        }
        
        /// <summary>
        /// Stores the problem type (e.g. Medical Condition Or Clinical Problem)
        /// </summary>
        public override string ProblemType
        {
            get { return ClinicalInformation == null ? null : ClinicalProblemsTypeConverter.GetLocalizeText(ClinicalInformation.Type); }
        }

        /// <summary>
        /// Get Clinical problem reported reaction.
        /// </summary>
        public override string ReportedReaction
        {
            get
            {
                // With no reported reaction the cell is null. If the code is given but missing
                // from the lookup, or has no text, it is an empty string instead.
                if (ClinicalInformation==null || ClinicalInformation.ReportedReaction==null)
                {
                    return null;
                }
                // Reactions are matched by UniqueId. Severity and certainty below are matched by
                // the enum's integer value against StandardValue.
                var item = _reportedReactionCollection.FirstOrDefault(i => i.UniqueId == ClinicalInformation.ReportedReaction.UniqueId);
                if (item != null && item.Text != null) return item.Text.Current;
                return string.Empty;
            }
        }

        /// <summary>
        /// Get Clinical problem Severity.
        /// </summary>
        public override string Severity
        {
            get
            {
                if (ClinicalInformation == null)
                {
                    // Severity returns an empty string when there is no data, while Certainty and
                    // ReportedReaction return null.
                    return string.Empty;
                }
                var item =
                    _severityCollection.FirstOrDefault(i => i.StandardValue == (int)(ClinicalInformation.Severity));
                if (item != null && item.Text != null) return item.Text.Current;
                return string.Empty;
            }
        }

        /// <summary>
        /// Get Clinical problem Certainty.
        /// </summary>
        public override string Certainty
        {
            get
            {
                if (ClinicalInformation == null)
                {
                    return null;
                }
                var item =
                    _certaintyCollection.FirstOrDefault(i => i.StandardValue == (int)(ClinicalInformation.Certainty));
                if (item != null && item.Text != null) return item.Text.Current;
                return string.Empty;
            }
        }

        /// <summary>
        /// Boolean to display is the problem was refuted.
        /// </summary>
        public override bool Refute
        {
            get { return ClinicalInformation != null && ClinicalInformation.Refute; }
        }

        /// <summary>
        /// Get and Set the Clinical Problem Status.
        /// </summary>
        public override string Status
        {
            get
            {
                // Anything other than Active, including missing data, is shown with the Obselete
                // resource text.
                return ClinicalInformation != null && ClinicalInformation.Status == ClinicalInformationItemStatus.Active
                            ? Resources.PatientClinicalProblemsHistoryDataModel.Active
                            : Resources.PatientClinicalProblemsHistoryDataModel.Obselete;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Take care that the DisClinicalProblemDataContract dataContract is correctly updated
        /// </summary>
        /// <param name="dataContract">DisClinicalProblemDataContract to be updated</param>
        public override void AssignDataContext(ref DisClinicalProblemsDataContract dataContract)
        {
            // The caller's reference is replaced by this row's bound contract rather than having
            // its fields copied.
            dataContract = Binding;
        }

        /// <summary>
        /// Check if the grid row is Dirty
        /// </summary>
        public override void SetDirtyRow()
        {
        }

        /// <summary>
        /// Take care that the PatientClinicalProblem.Binding contains the same value as you expect to be persisted.
        /// in case of specific BindingBusinessRules that do not match the view-mdoel signature you should code in here.
        /// </summary>
        /// <param name="model">the new model to set to this view-model</param>
        public override void SetCurrentModel(DisClinicalProblemsDataContract model)
        {
            // Setting the model goes through SetCurrentDisClinicalProblems, the same call the
            // history list uses when building rows.
            SetCurrentDisClinicalProblems(model);
        }
        /// <summary>
        /// Update the dataModel object in the PatientClinicalProblem as we would have change the wrapped model to match business rules
        /// </summary>
        public override void RefreshDataModel()
        {
        }

        #endregion
    }
}
