/*
 * Turns one DetailDispenseInstruction into display strings, ingredient rows and visibility flags
 * for a prescription view. Assigning DisDispensseInstruction is the one step that fills the
 * Ingredients collection. Each text property reads the current instruction when it is asked for a
 * value, so nothing is cached and a missing value shows as "-". DisplayMode drives the three
 * visibility flags. OnLanguageChange tells bindings to refresh every property and passes the
 * culture down to each ingredient row.
 */
namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    using System.Globalization;
    using Microsoft.Practices.Prism.ViewModel;
    using Pharmacy.DataContract.DIS;
    using Pharmacy.Presentation.Converter;
    using Pharmacy.Presentation.DIS;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Resources;

    public class DisDispenseInstructionItemViewModel : NotificationObject
    {
        /// <summary>
        /// Only the visibility flags read this, and setting it raises no change notification.
        /// </summary>
        public DisplayModeList DisplayMode { get; set; }

        private DetailDispenseInstruction _disDispensseInstruction;
        public DetailDispenseInstruction DisDispensseInstruction
        {
            // Creates an empty instruction on first read so the display properties can read its
            // members without checking for null.
            get { return _disDispensseInstruction ?? (_disDispensseInstruction = new DetailDispenseInstruction()); }
            set
            {
                // The value must not be null, because the check below reads its Medication at
                // once.
                _disDispensseInstruction = value;
                // Clearing first keeps rows from an earlier instruction out of the list; the
                // medication's ingredients then become new rows in their original order.
                _ingredients.Clear();
                // With no medication or no ingredient list the collection stays empty, which turns
                // IsDosageProductCompositionVisible off.
                if (_disDispensseInstruction.Medication != null && _disDispensseInstruction.Medication.Ingredients !=null)
                {
                    foreach (var ing in _disDispensseInstruction.Medication.Ingredients)
                    {
                        var ingModel = new DisIngredientItemViewModel(ing);
                        _ingredients.Add(ingModel);
                    }
                }
            }
        }

        public string FillQuantity
        {
            get
            {
                // The number goes through FloatingPointHelper and is followed by a space and the
                // localized unit text, so 30 with its unit gives "30" plus that unit's text; with
                // no value the result is "-".
                return DisDispensseInstruction.FillQuantity.HasValue 
                    ? $"{Infrastructure.Common.Helpers.FloatingPointHelper.ToStringNoScientificNotation(DisDispensseInstruction.FillQuantity.Value)} {ObservationUnitConverter.GetLocalizeText(DisDispensseInstruction.FillQuantityUnit)}"
                    : "-";
            }
        }

        public string NumberOfRefills
        {
            get 
            { 
                // WithValue receives four delegates: the first two return "-", the third returns
                // the Global.NotIndicated resource, and the last formats the count with the
                // invariant culture.
                return DisDispensseInstruction.NumberOfRefills.WithValue(()=>"-",
                                        ()=>"-", 
                                        ()=>Global.NotIndicated,
                                        n => n.ToString(CultureInfo.InvariantCulture));
            }
        }

        public string TotalQuantityPrescribed
        {
            get
            {
                return DisDispensseInstruction.TotalQuantity.HasValue 
                    ? $"{Infrastructure.Common.Helpers.FloatingPointHelper.ToStringNoScientificNotation(DisDispensseInstruction.TotalQuantity.Value)} {ObservationUnitConverter.GetLocalizeText(DisDispensseInstruction.TotalQuantityUnit)}"
                    : "-";
            }

        }
        public string DaysSupply
        {
            get
            {
                // Unlike the quantity properties, durations are formatted with the invariant
                // culture's ToString instead of FloatingPointHelper, then followed by the
                // localized unit.
                return DisDispensseInstruction.DurationTime.HasValue
                    ? $"{DisDispensseInstruction.DurationTime.Value.ToString(CultureInfo.InvariantCulture)} {ObservationUnitConverter.GetLocalizeText(DisDispensseInstruction.DurationTimeUnit)}"
                    : "-";
            }
        }

        public string DispenseInterval
        {
            get
            {
                // The interval is a string, and it is shown exactly as stored; a null or empty
                // value gives "-" and the unit is left out.
                return !string.IsNullOrEmpty(DisDispensseInstruction.DispenseInterval)
                    ? $"{DisDispensseInstruction.DispenseInterval} {ObservationUnitConverter.GetLocalizeText(DisDispensseInstruction.DispenseIntervalUnit)}"
                    : "-";
            }
        }

        public string TotalDurationTime
        {
            get
            {
                return DisDispensseInstruction.TotalDurationTime.HasValue
                    ? $"{DisDispensseInstruction.TotalDurationTime.Value.ToString(CultureInfo.InvariantCulture)} {ObservationUnitConverter.GetLocalizeText(DisDispensseInstruction.TotalDurationTimeUnit)}"
                    : "-";
            }

        }

        public string FirstFillQuantity
        {
            get
            {
                return DisDispensseInstruction.FirstFillQty.HasValue 
                    ? $"{Infrastructure.Common.Helpers.FloatingPointHelper.ToStringNoScientificNotation(DisDispensseInstruction.FirstFillQty.Value)} {ObservationUnitConverter.GetLocalizeText(DisDispensseInstruction.FirstFillQtyUnit)}"
                    : "-";
            }
        }

        public string FirstFillDurationTime
        {
            get
            {
                return DisDispensseInstruction.FirstFillDurationTime.HasValue 
                    ? $"{DisDispensseInstruction.FirstFillDurationTime.Value.ToString(CultureInfo.InvariantCulture)} {ObservationUnitConverter.GetLocalizeText(DisDispensseInstruction.FirstFillDurationTimeUnit)}"
                    : "-";
            }
        }

        public string FirstFillExpirationDate
        {
            get
            {
                // ToShortDateString uses the current culture's short date pattern, so the text
                // changes with the thread culture.
                return DisDispensseInstruction.FirstFillExpiryDate == null ? "-" : DisDispensseInstruction.FirstFillExpiryDate.Value.ToShortDateString();
            }
        }

        /// <summary>
        /// Every Drug* and ProductIdentifier property checks this first and returns "-" when there
        /// is no medication.
        /// </summary>
        internal bool HasMedication { get { return DisDispensseInstruction.Medication != null; } }

        public string DrugName
        {
            get { return HasMedication 
                ? string.IsNullOrEmpty(DisDispensseInstruction.Medication.Name) 
                    ? "-" 
                    : DisDispensseInstruction.Medication.Name
                : "-"; }
        }

        public string DrugDescription
        {
            get { return HasMedication && !string.IsNullOrEmpty(DisDispensseInstruction.Medication.Description)
                ? DisDispensseInstruction.Medication.Description
                : "-"; }
        }

        public string DrugForm
        {
            // Takes the first form source that exists: FormCodeDescription.Current, then
            // FormCodeStr.Current, then the raw FormCode, and "-" otherwise. A description object
            // that exists always wins, whatever its Current holds.
            get { return HasMedication
                ? DisDispensseInstruction.Medication.FormCodeDescription != null
                    ? DisDispensseInstruction.Medication.FormCodeDescription.Current
                    : DisDispensseInstruction.Medication.FormCodeStr != null
                        ? DisDispensseInstruction.Medication.FormCodeStr.Current
                        : string.IsNullOrEmpty(DisDispensseInstruction.Medication.FormCode)
                            ? "-"
                            : DisDispensseInstruction.Medication.FormCode
                : "-"; }
        }

        public string ProductIdentifier
        {
            get { return HasMedication
                ? string.IsNullOrEmpty(DisDispensseInstruction.Medication.Code) 
                    ? "-"
                    : DisDispensseInstruction.Medication.Code
                : "-"; }
        }

        public string DrugContainerType
        {
            get { return HasMedication
                ? DisDispensseInstruction.Medication.ContainerTypeDescription != null
                    ? DisDispensseInstruction.Medication.ContainerTypeDescription.Current
                    : string.IsNullOrEmpty(DisDispensseInstruction.Medication.ContainerType)
                        ? "-"
                        : DisDispensseInstruction.Medication.ContainerType
                : "-"; }
        }

        public string DrugContainerQuantity
        {
            get
            {
                // Shows the container quantity through FloatingPointHelper followed by its
                // localized unit, and "-" when there is no medication or no ContainerQty.
                return HasMedication && DisDispensseInstruction != null && DisDispensseInstruction.Medication != null
                           ? (DisDispensseInstruction.Medication.ContainerQty != null) ?
                                       string.Format("{0} {1}", 
                                                        Infrastructure.Common.Helpers.FloatingPointHelper.ToStringNoScientificNotation(
                                                            DisDispensseInstruction.Medication.ContainerQty.Value), 
                                                        ObservationUnitConverter.GetLocalizeText(DisDispensseInstruction.Medication.ContainerQtyUnit))
                                   : "-"
                           : "-"; 
            }
        }

        /// <summary>
        /// Only the DisDispensseInstruction setter fills this list; Ingredients exposes the same
        /// instance to bindings.
        /// </summary>
        private readonly ObservableConcurrentCollection<DisIngredientItemViewModel> _ingredients =
            new ObservableConcurrentCollection<DisIngredientItemViewModel>();

        public bool IsFirstFillInstructionVisible
        {
            get
            {
                // First-fill details are hidden in the prescription, refill and home-care list
                // views, and shown in every other mode.
                return DisplayMode != DisplayModeList.PrescriptionListView &&
                       DisplayMode != DisplayModeList.RefillListView &&
                       DisplayMode != DisplayModeList.HomeCarePrescriptionListView;
            }
        }

        public bool IsDispenseInstructionDetailVisible
        {
            get
            {
                // Uses the same two exclusions as IsDispenseIntervalVisible, so the detail block
                // and the interval always show or hide together.
                return DisplayMode != DisplayModeList.RefillListView &&
                       DisplayMode != DisplayModeList.HomeCarePrescriptionListView;
            }
        }

        public bool IsDispenseIntervalVisible
        {
            get
            {
                return DisplayMode != DisplayModeList.RefillListView && DisplayMode != DisplayModeList.HomeCarePrescriptionListView;
            }
        }

        public bool IsDosageProductCompositionVisible
        {
         
            // True once at least one ingredient row exists.
            get { return _ingredients != null && _ingredients.Count>0; }
        }

        public ObservableConcurrentCollection<DisIngredientItemViewModel> Ingredients
        {
            get { return _ingredients; }
        }

        public void OnLanguageChange(CultureInfo culture)
        {
            // An empty property name asks WPF bindings to re-read every property, which re-runs
            // the localized unit and resource lookups above.
            RaisePropertyChanged("");
            foreach (var ingredient in _ingredients)
            {
                ingredient.OnLanguageChange(culture);
            }
        }
    }
}
