/*
 * Presents one lab test result record as a grid row. Each read-only accessor reads a field from
 * the bound LabResultDataContract and turns it into display text, falling back to empty text, null
 * or a default value when nothing is bound. SetCurrentModel swaps in a record and calls
 * RefreshDataModel, which raises change notifications for the display properties. OnLanguageChange
 * runs the same refresh, so localized dates, enum labels and resource words follow the new
 * culture. The edit command publishes a smart-popup event carrying the bound record, and
 * ValidatePatientUpdateWorkflow makes the view re-check whether editing is allowed.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.LabTest.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.Presentation.Module.Patient.Helper;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Row view model for the patient lab test result grid; the view binds to the accessors below
    /// rather than to the contract directly.
    /// </summary>
    public class PatientLabTestResultGridItemViewModel : GridViewItemModel<LabResultDataContract>, IPatientLabTestResultGridItemViewModel
    {
        #region Properties

        /// <summary>
        /// Built once in the constructor, so the view binds the same command instance that
        /// ValidatePatientUpdateWorkflow refreshes.
        /// </summary>
        private readonly DelegateCommand _editCommand;

        /// <summary>
        /// CanDoEditDataContract reads this last, only after all the record checks pass, so it must
        /// be set before the edit command is evaluated for an active, undeleted result.
        /// </summary>
        public PatientLabTestCompositeViewModel ParentCompositeViewModel { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Passes the class name to the base, then wires the edit command to its execute and
        /// can-execute methods.
        /// </summary>
        public PatientLabTestResultGridItemViewModel()
            : base(typeof(PatientLabTestResultGridItemViewModel).Name)
        {
            _editCommand = new DelegateCommand(DoEditDataContract, CanDoEditDataContract);
        }

        /// <summary>
        /// Raises CanExecuteChanged so bound controls call CanDoEditDataContract again; the command
        /// does not watch the patient update state by itself, so callers invoke this whenever that
        /// state changes.
        /// </summary>
        public void ValidatePatientUpdateWorkflow()
        {
            _editCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Commands

        public DelegateCommand EditCommand
        {
            get { return _editCommand; }
        }

        private void DoEditDataContract()
        {
            // The fresh instance is immediately replaced through the ref parameter of
            // AssignDataContext, so the popup receives the bound record rather than an empty
            // contract.
            LabResultDataContract labTest = new LabResultDataContract();
            AssignDataContext(ref labTest);
            // Show set to true with the PatientLabTest popup type asks the shell ribbon to open
            // the lab test popup, and AdditionalData carries the record to edit.
            ShowShellRibbonMenuSmartPopupEvent eventSmartPopup = new ShowShellRibbonMenuSmartPopupEventWithData<LabResultDataContract>
            {
                Show = true,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.PatientLabTest,
                AdditionalData = labTest
            };
            EventManager.Publish(eventSmartPopup);
        }

        private bool CanDoEditDataContract()
        {
            // Edit is allowed only when a record is bound, its Deleted timestamp is unset, both
            // the lab test and its primary unit are active, and the parent reports no patient
            // update; for example, a result whose primary unit was deactivated stays read-only.
            return Binding != null && !Binding.Deleted.HasValue && Binding.IsLabTestActive && Binding.IsPrimaryUnitActive && !ParentCompositeViewModel.IsPatientInUpdate();
        }

        #endregion

        #region Accessors

        #region Lab Test

        public string LabTestName
        {
            get
            {
                // The name is localized text whose Current value follows the active language; a
                // missing name yields empty text.
                return Binding == null || Binding.LabTestName == null ? string.Empty : Binding.LabTestName.Current;
            }
        }

        public string Establishment
        {
            get
            {
                return Binding == null ? string.Empty : Binding.EstablishmentName;
            }
        }

        public string PatientAge
        {
            get
            {
                DateTime? patientBirthDate = null;
                // The birth date comes from the active patient in the application context, not
                // from the result, so the age follows whichever patient is active.
                if (ViewModelFactory.ApplicationContext.ActivePatient != null && ViewModelFactory.ApplicationContext.ActivePatient.BirthDate != null)
                {
                    patientBirthDate = ViewModelFactory.ApplicationContext.ActivePatient.BirthDate.Value;
                }

                // The age is computed at the taken date, with the birth date's time part stripped
                // and UTC passed as the zone; a test dated before the birth date, or a patient
                // without a birth date, yields an empty string instead of a negative age.
                return Binding != null
                       && patientBirthDate.HasValue
                       && Binding.TakenDate >= patientBirthDate.Value
                           ? BirthDateHelper.CalculateFormattedAge(patientBirthDate.Value.Date, TimeZoneInfo.Utc, true, null, Binding.TakenDate)
                           : string.Empty;
            }
        }

        public string TakenDateString
        {
            // Formats the taken date in the culture named by the application context and in the
            // machine's local time zone.
            get { return Binding == null ? string.Empty : Binding.TakenDate.GetLocalizedDateTime(Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local); }
        }

        public DateTime TakenDate
        {
            // With nothing bound this returns default(DateTime), which is DateTime.MinValue,
            // rather than null.
            get { return Binding == null ? new DateTime() : Binding.TakenDate; }
        }

        public string DisplayValue
        {
            // The contract's own DisplayValue method does the formatting of the result value.
            get { return Binding == null ? string.Empty : Binding.DisplayValue(); }
        }

        public decimal? PrimaryValue
        {
            get
            {
                // Returns only the numeric part of the primary measure; its unit is exposed
                // separately through PrimaryValueUnit.
                return Binding == null || Binding.PrimaryValue == null
                       ? (decimal?) null
                       : Binding.PrimaryValue.Value;
            }
        }

        public string PrimaryValueName
        {
            get
            {
                return Binding == null || Binding.PrimaryValueName == null
                       ? string.Empty
                       : Binding.PrimaryValueName.Current;
            }
        }

        public decimal? SecondaryValue
        {
            get
            {
                return Binding == null || Binding.SecondaryValue == null
                       ? (decimal?) null
                       : Binding.SecondaryValue.Value;
            }
        }

        public string SecondaryValueName
        {
            get
            {
                return Binding == null || Binding.SecondaryValueName == null
                       ? string.Empty
                       : Binding.SecondaryValueName.Current;
            }
        }

        public string Limb
        {
            // Limb, TimeOfTest and Formula show the localized label of the enum value, so their
            // text changes after a language switch.
            get { return Binding == null ? string.Empty : EnumHelper<LabTestLimb>.GetLocalizedText(Binding.Limb); }
        }

        public string TimeOfTest
        {
            get { return Binding == null ? string.Empty : EnumHelper<LabTestTime>.GetLocalizedText(Binding.TimeOfTest); }
        }

        public string Formula
        {
            get { return Binding == null ? string.Empty : EnumHelper<LabTestFormula>.GetLocalizedText(Binding.Formula); }
        }

        #endregion

        #region Commons properties

        public string CreationUser
        {
            get
            {
                // Builds name, the localized On word, the date, the At word and the time, in that
                // order; CreationDate is converted to local time before both the date part and the
                // time part are formatted.
                return Binding == null
                           ? string.Empty
                           : string.Format("{0} {1} {2} {3} {4}",
                                           Binding.CreationUserFullName,
                                           Resources.PatientLabTestResultGridItemViewModel.On,
                                           DateTimeFormatter.GetLocalizedDate(Binding.CreationDate.ToLocalTime(),
                                                                              Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local),
                                           Resources.PatientLabTestResultGridItemViewModel.At,
                                           DateTimeExtensions.GetLocalizedTime(Binding.CreationDate.ToLocalTime(), Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local));
            }
        }

        public string ModificationUser
        {
            get
            {
                // Empty when the record was never modified, and also once it is deleted, so a
                // deleted row shows only SuppressionUser.
                return Binding == null || !Binding.ModificationDate.HasValue || Binding.Deleted.HasValue ? string.Empty : string.Format("{0} {1} {2} {3} {4}",
                       Binding.ModificationUserFullName,
                       Resources.PatientLabTestResultGridItemViewModel.On,
                       DateTimeFormatter.GetLocalizedDate(Binding.ModificationDate.Value.ToLocalTime(),
                                                          Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local),
                       Resources.PatientLabTestResultGridItemViewModel.At,
                       DateTimeExtensions.GetLocalizedTime(Binding.ModificationDate.Value.ToLocalTime(), Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local));
            }
        }

        public string SuppressionUser
        {
            get
            {
                // Date and time come from the Deleted timestamp, while the name shown is
                // ModificationUserFullName.
                return Binding == null || !Binding.Deleted.HasValue
                           ? string.Empty
                           : string.Format("{0} {1} {2} {3} {4}",
                                           Binding.ModificationUserFullName,
                                           Resources.PatientLabTestResultGridItemViewModel.On,
                                           DateTimeFormatter.GetLocalizedDate(
                                               Binding.Deleted.Value.ToLocalTime(),
                                               Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local),
                                           Resources.PatientLabTestResultGridItemViewModel.At,
                                           DateTimeExtensions.GetLocalizedTime(
                                               Binding.Deleted.Value.ToLocalTime(),
                                               Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local));
            }
        }

        /// <summary>
        /// A result counts as deleted whenever its Deleted timestamp has a value.
        /// </summary>
        public bool IsDeleted
        {
            get { return Binding != null && Binding.Deleted.HasValue; }
        }

        public bool IsDeactivatedUnit
        {
            // True for a bound result whose primary unit is inactive; the same condition blocks
            // the edit command.
            get { return Binding != null && !Binding.IsPrimaryUnitActive; }
        }

        #endregion

        #region Extra properties

        public Guid LabTestUniqueId
        {
            get { return Binding == null ? Guid.Empty : Binding.LabTestUniqueId; }
        }

        public LabTestUnit PrimaryValueUnit
        {
            get
            {
                // Falls back to the enum's zero value when there is no primary measure.
                return Binding == null || Binding.PrimaryValue == null
                    ? (LabTestUnit) 0
                    : Binding.PrimaryValue.Unit;
            }
        }

        public LabResultInterpretation PrimaryValueInterpretation
        {
            get
            {
                // The contract computes the interpretation from the result; with nothing bound
                // this reports Unknown.
                return Binding == null
                    ? LabResultInterpretation.Unknown
                    : Binding.PrimaryValueInterpretation();
            }
        }

        public LabTestUnit SecondaryValueUnit
        {
            get
            {
                return Binding == null || Binding.SecondaryValue == null
                    ? (LabTestUnit)0
                    : Binding.SecondaryValue.Unit;
            }
        }

        public LabResultInterpretation SecondaryValueInterpretation
        {
            get
            {
                return Binding == null
                    ? LabResultInterpretation.Unknown
                    : Binding.SecondaryValueInterpretation();
            }
        }

        public string LinkRxNumber
        {
            get
            {
                // The Rx link fields stay empty unless the result is tied to a prescription
                // number.
                if (Binding == null || !Binding.PrescriptionRxNumber.HasValue)
                {
                    return string.Empty;
                }

                return Binding.PrescriptionRxNumber.Value.ToString();
            }
        }

        public string LinkRxDescription
        {
            get
            {
                if (Binding == null || !Binding.PrescriptionRxNumber.HasValue)
                {
                    return string.Empty;
                }

                // Gives "#number, short date, product name, strength, form"; {1:d} uses the
                // current culture's short date pattern, and a null product part formats as empty
                // text, leaving adjacent spaces.
                return string.Format("#{0} {1:d} {2} {3} {4}",
                                     Binding.PrescriptionRxNumber,
                                     Binding.PrescriptionWrittenDate,
                                     Binding.PrescriptionProductName,
                                     Binding.PrescriptionProductStrength,
                                     Binding.PrescriptionProductForm);
            }
        }

        public string LinkClinicalServiceNumber
        {
            get
            {
                if (Binding == null || !Binding.ClinicalServiceNumber.HasValue)
                {
                    return string.Empty;
                }

                return Binding.ClinicalServiceNumber.Value.ToString();
            }
        }

        public string LinkClinicalServiceDescription
        {
            get
            {
                // Also requires a title, because the description reads its Current text.
                if (Binding == null || !Binding.ClinicalServiceNumber.HasValue || Binding.ClinicalServiceTitle == null)
                {
                    return string.Empty;
                }

                // Gives "#number, short date, title", with the date in the current culture's short
                // pattern.
                return string.Format("#{0} {1:d} {2}",
                                     Binding.ClinicalServiceNumber,
                                     Binding.ClinicalServiceDate,
                                     Binding.ClinicalServiceTitle.Current);
            }
        }

		
		public string Comment
		{
			// Unlike the other text accessors, this returns null rather than an empty string when
			// nothing is bound.
			get { return Binding?.Comment; }
		}

		public bool HasAttachedImages
        {
            // A null image collection counts the same as an empty one.
            get { return Binding != null && Binding.AttachedImages != null && Binding.AttachedImages.Any(); }
        }

        public string ResultRange
        {
            // The grid cell joins the primary and secondary ranges with a comma.
            get { return Binding == null ? string.Empty : GetResultRange(); }
        }

        public string ResultRangeTooltip
        {
            // The tooltip uses a newline separator so each range gets its own line.
            get { return Binding == null ? string.Empty : GetResultRange("\n"); }
        }

        /// <summary>
        /// Callers check that Binding is non-null first. Only ranges at the Result level appear.
        /// The separator is added only when the primary part produced text, so primary A and
        /// secondary B give "A, B", while secondary B alone gives "B" with no leading comma.
        /// </summary>
        private string GetResultRange(string separator = ", ")
        {
            string result = string.Empty;

            if (Binding.PrimaryValueReferenceRange != null && Binding.PrimaryValueReferenceRange.Level == LabReferenceRangeLevel.Result)
            {
                // Each range text is passed the measure's localized name so it can be labelled
                // with that measure.
                result = Binding.PrimaryValueReferenceRange.DisplayValue(true, Binding.PrimaryValueName.Current);
            }

            if (Binding.SecondaryValueReferenceRange != null && Binding.SecondaryValueReferenceRange.Level == LabReferenceRangeLevel.Result)
            {
                if (!string.IsNullOrEmpty(result))
                {
                    result += separator;
                }

                result += Binding.SecondaryValueReferenceRange.DisplayValue(true, Binding.SecondaryValueName.Current);
            }

            return result;
        }

        public decimal? PrimaryValueReferenceRangeMinValue
        {
            get
            {
                // Raw lower bound of the primary reference range; null when no range is attached,
                // so consumers can tell a missing range from a zero bound.
                return Binding == null || Binding.PrimaryValueReferenceRange == null
                           ? (decimal?) null
                           : Binding.PrimaryValueReferenceRange.MinValue;
            }
        }

        /// <summary>
        /// Upper bound counterpart, with the same null meaning.
        /// </summary>
        public decimal? PrimaryValueReferenceRangeMaxValue
        {
            get
            {
                return Binding == null || Binding.PrimaryValueReferenceRange == null
                           ? (decimal?) null
                           : Binding.PrimaryValueReferenceRange.MaxValue;
            }
        }

        public decimal? SecondaryValueReferenceRangeMinValue
        {
            get
            {
                // Same pattern for the secondary measure's range, which may be absent even when
                // the primary one exists.
                return Binding == null || Binding.SecondaryValueReferenceRange == null
                           ? (decimal?) null
                           : Binding.SecondaryValueReferenceRange.MinValue;
            }
        }

        public decimal? SecondaryValueReferenceRangeMaxValue
        {
            get
            {
                return Binding == null || Binding.SecondaryValueReferenceRange == null
                           ? (decimal?) null
                           : Binding.SecondaryValueReferenceRange.MaxValue;
            }
        }

        #endregion

        #endregion

        #region Functions

        /// <summary>
        /// Base handling runs first, then every listed display property is raised again so
        /// localized dates, enum labels and the On and At words are re-read.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RefreshDataModel();
        }

        /// <summary>
        /// The notification list is explicit: a new property that must update after SetCurrentModel
        /// or a language change has to be added here.
        /// </summary>
        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => LabTestName);
            RaisePropertyChanged(() => Establishment);
            RaisePropertyChanged(() => PatientAge);
            RaisePropertyChanged(() => TakenDateString);
            RaisePropertyChanged(() => DisplayValue);
            RaisePropertyChanged(() => Limb);
            RaisePropertyChanged(() => TimeOfTest);
            RaisePropertyChanged(() => Formula);

            RaisePropertyChanged(() => CreationUser);
            RaisePropertyChanged(() => ModificationUser);
            RaisePropertyChanged(() => SuppressionUser);

            RaisePropertyChanged(() => IsDeleted);
            // HasAttachedImages is raised with the flags so image indicators follow the newly
            // bound record.
            RaisePropertyChanged(() => HasAttachedImages);
            
            RaisePropertyChanged(() => IsDeactivatedUnit);
        }

        public override void AssignDataContext(ref LabResultDataContract dataContract)
        {
            // Hands the bound record back through the ref parameter; DoEditDataContract relies on
            // this to fetch the record it publishes.
            dataContract = Binding;
        }

        #region INotiferViewModel

        /// <summary>
        /// Marks the row inactive and loading and clears the dirty flags before swapping in the new
        /// record, then restores Active and Loading only after RefreshDataModel has raised the
        /// change notifications for that record.
        /// </summary>
        public override void SetCurrentModel(LabResultDataContract model)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            Binding = model;
            RefreshDataModel();

            Active = true;
            Loading = false;
        }

        #endregion

        #region Dirty

        public override void SetDirtyRow()
        {
        }

        #endregion

        #endregion
    }
}
