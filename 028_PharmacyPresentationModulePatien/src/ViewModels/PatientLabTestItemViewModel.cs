/*
 * Presents one lab result for display. Every getter first checks whether the wrapped result is
 * null and, if so, returns an empty string, null, false, Normal, None or Guid.Empty, so a view can
 * bind to an item with no data. Enum values of None, along with empty reference ranges, come out
 * as empty text. The remaining values are passed through from the result. OnLanguageChange
 * re-raises change notifications for the text that depends on culture, so bound views read it
 * again. PatientLabTestListViewModel builds one item per returned result.
 */
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.LabTest;
using Pharmacy.Presentation.Composite;
using System;
using Pharmacy.DataContract.LabTest.Enum;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientLabTestItemViewModel : CompositeViewModel
    {
        /// <summary>
        /// Assigned only in the constructor and may be null; that is why every getter below guards
        /// against it.
        /// </summary>
        private LabResultDataContract LabResult { get; set; }

        public PatientLabTestItemViewModel(LabResultDataContract labResult)
        {
            LabResult = labResult;
        }

        /// <summary>
        /// Re-raises ten text properties. PrimaryValueName, SecondaryValueName, the booleans, the
        /// interpretations and the raw Formulas value are not re-raised on a language change.
        /// </summary>
        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => DisplayValue);
            RaisePropertyChanged(() => LabTestName);
            RaisePropertyChanged(() => TakenDateString);
            RaisePropertyChanged(() => Limb);
            RaisePropertyChanged(() => TimeOfTest);
            RaisePropertyChanged(() => Formula);
            RaisePropertyChanged(() => NormalValuesReferenceRangeLevel);
            RaisePropertyChanged(() => SecondaryNormalValuesReferenceRangeLevel);
            RaisePropertyChanged(() => PrimaryValueReferenceRange);
            RaisePropertyChanged(() => SecondaryValueReferenceRange);
        }

        public Guid LabTestUniqueId
        {
            get
            {
                if (LabResult == null)
                {
                    return Guid.Empty;
                }

                return LabResult.LabTestUniqueId;
            }
        }

        public string LabTestName
        {
            get
            {
                if (LabResult == null || LabResult.LabTestName == null)
                {
                    return string.Empty;
                }

                // Returns the Current value of the name object. A missing name object gives an
                // empty string rather than null.
                return LabResult.LabTestName.Current;
            }
        }

        public string TakenDateString
        {
            get
            {
                if (LabResult == null)
                {
                    return string.Empty;
                }

                // The active culture name is converted to a CultureInfo on every read, so a read
                // made after a language change uses the new culture together with the local time
                // zone.
                return LabResult.TakenDate.GetLocalizedDateTime(
                    ViewModelFactory.ApplicationContext.ActiveCultureName.ConvertToCultureInfo(),
                    TimeZoneInfo.Local);
            }
        }


        public string DisplayValue
        {
            get
            {
                if (LabResult == null)
                {
                    return string.Empty;
                }

                return LabResult.DisplayValue();
            }
        }

        public string Limb
        {
            get
            {
                // None counts as no limb and gives empty text instead of the localized text for
                // None; TimeOfTest and Formula below work the same way.
                if (LabResult == null || LabResult.Limb == LabTestLimb.None)
                {
                    return string.Empty;
                }

                return EnumHelper<LabTestLimb>.GetLocalizedText(LabResult.Limb);
            }
        }

        public string TimeOfTest
        {
            get
            {
                if (LabResult == null || LabResult.TimeOfTest == LabTestTime.None)
                {
                    return string.Empty;
                }

                return EnumHelper<LabTestTime>.GetLocalizedText(LabResult.TimeOfTest);
            }
        }

        public string Formula
        {
            get
            {
                if (LabResult == null || LabResult.Formula == LabTestFormula.None)
                {
                    return string.Empty;
                }

                return EnumHelper<LabTestFormula>.GetLocalizedText(LabResult.Formula);
            }
        }

        public bool IsDeleted
        {
            get
            {
                if (LabResult == null)
                {
                    return false;
                }

                // A result counts as deleted whenever Deleted holds any value at all.
                return LabResult.Deleted != null;
            }
        }

        public bool IsLabTestDeleted
        {
            get
            {
                if (LabResult == null)
                {
                    return false;
                }

                return LabResult.IsLabTestDeleted;
            }
        }

        public bool IsLabTestDeactivated
        {
            get
            {
                if (LabResult == null)
                {
                    return false;
                }

                // Deactivated only when the test is inactive and neither the result nor the test
                // is deleted. For example, an inactive test with IsLabTestDeleted true reports
                // false here, so a deleted state takes precedence over a deactivated one.
                return !LabResult.IsLabTestActive && !IsDeleted && !IsLabTestDeleted;
            }
        }

        public bool IsDeactivatedUnit
        {
            get
            {
                if (LabResult == null)
                {
                    return false;
                }

                // Only the primary unit's active flag is checked; the secondary unit plays no
                // part.
                return !LabResult.IsPrimaryUnitActive;
            }
        }

        public string PrimaryValueName
        {
            get
            {
                if (LabResult == null)
                {
                    // Unlike the text properties, a missing result or value name gives null, not
                    // an empty string.
                    return null;
                }

                return LabResult.PrimaryValueName?.Current;
            }
        }

        public LabResultInterpretation PrimaryValueInterpretation
        {
            get
            {
                if (LabResult == null)
                {
                    // With no result, the interpretation defaults to Normal.
                    return LabResultInterpretation.Normal;
                }

                return LabResult.PrimaryValueInterpretation();
            }
        }

        public string SecondaryValueName
        {
            get
            {
                if (LabResult == null)
                {
                    return null;
                }

                return LabResult.SecondaryValueName?.Current;
            }
        }

        public LabResultInterpretation SecondaryValueInterpretation
        {
            get
            {
                if (LabResult == null)
                {
                    return LabResultInterpretation.Normal;
                }

                return LabResult.SecondaryValueInterpretation();
            }
        }

        public string NormalValuesReferenceRangeLevel
        {
            get
            {
                // Uses the same emptiness test as PrimaryValueReferenceRange, so the level caption
                // shows only when the range text itself shows.
                if (LabResult == null || LabResult.PrimaryValueReferenceRange == null || string.IsNullOrEmpty(LabResult.PrimaryValueReferenceRange.DisplayValue(false)))
                {
                    return string.Empty;
                }

                // The localized level text is inserted into the NormalValues resource format
                // string.
                return string.Format(Resources.PatientLabTestItemViewModel.NormalValues, EnumHelper<LabReferenceRangeLevel>.GetLocalizedText(LabResult.PrimaryValueReferenceRange.Level));
            }
        }

        public string SecondaryNormalValuesReferenceRangeLevel
        {
            get
            {
                // Mirrors the primary check, applied to the secondary reference range.
                if (LabResult == null || LabResult.SecondaryValueReferenceRange == null || string.IsNullOrEmpty(LabResult.SecondaryValueReferenceRange.DisplayValue(false)))
                {
                    return string.Empty;
                }

                return string.Format(Resources.PatientLabTestItemViewModel.NormalValues, EnumHelper<LabReferenceRangeLevel>.GetLocalizedText(LabResult.SecondaryValueReferenceRange.Level));
            }
        }

        public string PrimaryValueReferenceRange
        {
            get
            {
                if (LabResult == null || LabResult.PrimaryValueReferenceRange == null)
                {
                    return string.Empty;
                }

                // The range text is computed once and reused for both the emptiness test and the
                // output.
                var displayValue = LabResult.PrimaryValueReferenceRange.DisplayValue(false);

                if (string.IsNullOrEmpty(displayValue))
                {
                    return string.Empty;
                }

                // With no value name, the bare range text is returned. Otherwise the
                // ReferenceRange resource formats the name as argument 0 and the range as argument
                // 1.
                if (LabResult.PrimaryValueName == null || string.IsNullOrEmpty(LabResult.PrimaryValueName.Current))
                {
                    return displayValue;
                }

                return string.Format(Resources.PatientLabTestItemViewModel.ReferenceRange, LabResult.PrimaryValueName.Current, displayValue);
            }
        }

        /// <summary>
        /// Same steps as PrimaryValueReferenceRange, using the secondary range and the secondary
        /// value name.
        /// </summary>
        public string SecondaryValueReferenceRange
        {
            get
            {
                if (LabResult == null || LabResult.SecondaryValueReferenceRange == null)
                {
                    return string.Empty;
                }

                var displayValue = LabResult.SecondaryValueReferenceRange.DisplayValue(false);

                if (string.IsNullOrEmpty(displayValue))
                {
                    return string.Empty;
                }

                if (LabResult.SecondaryValueName == null || string.IsNullOrEmpty(LabResult.SecondaryValueName.Current))
                {
                    return displayValue;
                }

                return string.Format(Resources.PatientLabTestItemViewModel.ReferenceRange, LabResult.SecondaryValueName.Current, displayValue);
            }
        }

        /// <summary>
        /// Visibility flags are passed straight through from the result and default to false when
        /// there is none.
        /// </summary>
        public bool IsLimbVisible
        {
            get
            {
                if (LabResult == null)
                {
                    return false;
                }

                return LabResult.IsLimbVisible;
            }
        }

        public bool IsTimeOfTestVisible
        {
            get
            {
                if (LabResult == null)
                {
                    return false;
                }

                return LabResult.IsTimeOfTestVisible;
            }
        }

        /// <summary>
        /// Raw enum value, next to Formula, which supplies its localized text.
        /// </summary>
        public LabTestFormula Formulas
        {
            get
            {
                if (LabResult == null)
                {
                    return LabTestFormula.None;
                }

                return LabResult.Formulas;
            }
        }

    }
}
