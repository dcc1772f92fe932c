/*
 * Builds the care-plan texts for a patient's clinical problem, such as an allergy, intolerance,
 * ineffective drug, product or class to avoid, adverse reaction or reaction. The item's name comes
 * from an ingredient read through CdmDataHandler when the contract has a non-empty item code, and
 * otherwise from the contract's own Name. Certainty and severity labels are looked up from the
 * handler's lists in the same way. Description combines the name with those labels. DroppedText,
 * SearchableText and EffectiveDate build on Description and the localized active date, except that
 * Reaction entries get no date.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.CDM.Enum;
using System;
using System.Linq;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary> ViewModel providing the view with data (like Description, Category ...) about the Patient's Clinical problems </summary>
    public class PatientCarePlanMetadataItemClinicalProblemsViewModel : PatientCarePlanMetadataItemPatientViewModel<ClinicalProblemsDataContract>
    {
        /// <summary>
        /// Cache for the ingredient read by CdmIngredient; it stays null when no read was made or
        /// the read returned nothing.
        /// </summary>
        private IngredientDataContract _ingredient;

        private ICdmDataHandler CdmDataHandler { get; }

        public PatientCarePlanMetadataItemClinicalProblemsViewModel(ClinicalProblemsDataContract value, ICdmDataHandler cdmDataHandler)
            : base(typeof(PatientCarePlanMetadataItemClinicalProblemsViewModel).Name, value)
        {
            CdmDataHandler = cdmDataHandler;
        }

        /// <summary>
        /// Reads the full severity list on every call and returns the current text of the first
        /// item whose StandardValue equals the enum's integer value; no match, or a match with a
        /// null Text, gives an empty string.
        /// </summary>
        private string SeverityText(ClinicalProblemsSeverity severity)
        {
            var listItem = CdmDataHandler.ReadAllSeverity().FirstOrDefault(i => i.StandardValue == (int)severity);
            if (listItem?.Text != null)
            {
                return listItem.Text.Current;
            }

            return string.Empty;
        }

        /// <summary>
        /// Same lookup as SeverityText, but over the certainty list; an empty string again means no
        /// item matched or it had no Text.
        /// </summary>
        private string CertaintyString(ClinicalProblemsCertainty certainty)
        {
            var listItem = CdmDataHandler.ReadAllCertainty().FirstOrDefault(i => i.StandardValue == (int)certainty);
            if (listItem?.Text != null)
            {
                return listItem.Text.Current;
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the ingredient lazily and caches it for the life of the instance. A null item
        /// code, or one whose UniqueId is Guid.Empty, skips the read and yields null. A null result
        /// is not cached, so every later access while the cache is null tries the read again.
        /// </summary>
        private IngredientDataContract CdmIngredient
        {
            get
            {
                if (_ingredient != null)
                {
                    return _ingredient;
                }

                if (_value.ItemCode != null)
                {
                    if (!_value.ItemCode.UniqueId.Equals(Guid.Empty))
                    {
                        _ingredient = CdmDataHandler.ReadIngredient(_value.ItemCode);
                    }
                }
                return _ingredient;
            }
        }

        /// <summary>
        /// Prefers the ingredient's current localized name and falls back to the name stored on the
        /// contract when no ingredient was found.
        /// </summary>
        private string DisplayName()
        {
            if (CdmIngredient != null)
            {
                return CdmIngredient.Name.Current;
            }
            return _value.Name;
        }

        /// <summary> Gets the dropped category </summary>
        public override string DroppedCategory => Category;

        public override string DroppedSubCategory => string.Empty;

        /// <summary> Gets the dropped text </summary>
        public override string DroppedText => (_value.Type == ClinicalProblemsType.Reaction) ?
            Description :
            (string.IsNullOrWhiteSpace(Description)) ?
                _value.ActiveDate.GetLocalizedDate() :
                $"{_value.ActiveDate.GetLocalizedDate()} - {Description}";

        /// <summary>  Gets the category of the metadata item </summary>
        public override string Category => TypeText(_value.Type);

        /// <summary>
        ///     Determines the category of the metadata item based on the specified <paramref name="clinicalProblemsType" />
        /// </summary>
        public static string TypeText(ClinicalProblemsType clinicalProblemsType)
        {
            // Allergy and Reaction share the Allergies heading; any type not listed here, such as
            // an undefined one, gives an empty category.
            switch (clinicalProblemsType)
            {
                case ClinicalProblemsType.Allergy:
                case ClinicalProblemsType.Reaction:
                    return PatientCarePlanMetadataItemViewModel.Allergies;
                case ClinicalProblemsType.Intolerance:
                    return PatientCarePlanMetadataItemViewModel.Intolerances;
                case ClinicalProblemsType.IneffectiveDrug:
                    return PatientCarePlanMetadataItemViewModel.IneffectiveDrugs;
                case ClinicalProblemsType.ProductToAvoid:
                    return PatientCarePlanMetadataItemViewModel.ProductsToAvoid;
                case ClinicalProblemsType.ProductClassToAvoid:
                    return PatientCarePlanMetadataItemViewModel.ClassificationToAvoid;
                case ClinicalProblemsType.AdverseReaction:
                    return PatientCarePlanMetadataItemViewModel.AdverseReactions;
                default:
                    return string.Empty;
            }
        }

        /// <summary> Gets the searchable text of the metadata item. </summary>
        public override string SearchableText => Category + Description + EffectiveDate;

        /// <summary> Gets the description of the metadata item. </summary>
        public override string Description
        {
            get
            {
                // For allergy, intolerance and product or class to avoid, certainty and severity
                // are appended in parentheses only when they are not Undefined, with certainty
                // first. For example, both defined gives "Name (certaintyText, severityText)",
                // only severity defined gives "Name (severityText)", and neither gives just
                // "Name".
                switch (_value.Type)
                {
                    case ClinicalProblemsType.Allergy:
                    case ClinicalProblemsType.Intolerance:
                    case ClinicalProblemsType.ProductToAvoid:
                    case ClinicalProblemsType.ProductClassToAvoid:
                        {
                            if (_value.Certainty == ClinicalProblemsCertainty.Undefined)
                            {

                                return _value.Severity == ClinicalProblemsSeverity.Undefined ?
                                    DisplayName() :
                                    $"{DisplayName()} ({SeverityText(_value.Severity)})";
                            }
                            else
                            {
                                return _value.Severity == ClinicalProblemsSeverity.Undefined ?
                                    $"{DisplayName()} ({CertaintyString(_value.Certainty)})" :
                                    $"{DisplayName()} ({CertaintyString(_value.Certainty)}, {SeverityText(_value.Severity)})";
                            }
                        }
                    // These two types never show certainty, only a severity that is not Undefined.
                    case ClinicalProblemsType.IneffectiveDrug:
                    case ClinicalProblemsType.AdverseReaction:
                        return _value.Severity == ClinicalProblemsSeverity.Undefined ? 
                            DisplayName() : 
                            $"{DisplayName()} ({SeverityText(_value.Severity)})";
                    // A Reaction shows the localized name of its type instead of an item name;
                    // DroppedText then drops this text alone, without a date.
                    case ClinicalProblemsType.Reaction:
                        return EnumHelper<ClinicalProblemsType>.GetLocalizedText(_value.Type);
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary> Gets the effective date of the metadata item. </summary>
        public override string EffectiveDate => (_value.Type == ClinicalProblemsType.Reaction) ?
            string.Empty : 
            _value.ActiveDate.GetLocalizedDate();
    }
}
