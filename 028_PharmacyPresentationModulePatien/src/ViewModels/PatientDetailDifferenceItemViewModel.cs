/*
 * Shows one compared patient field as a grid row, with its local and remote values and a choice of
 * which side to keep. The row wraps a PatientCompare object and keeps no selection of its own:
 * Selection reads and writes that object's Selection, so the parent view model reads the same
 * choice back when it collects the selected differences. Each real change is reported to the
 * parent through PatientSyncDisDemographicViewModel.OnSelectionChanged before the row raises its
 * own property notifications. Every getter reads InformationToDisplay, so
 * SetPatientDetailDifferenceItemData has to supply a compare object before the row is bound or
 * read.
 */
using System;
using System.Globalization;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using CompareOptions = Infrastructure.DataContract.Enum.CompareOptions;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientDetailDifferenceItemViewModel : ContainerViewModel, IPatientDetailDifferenceItemViewModel
    {
        public PatientDetailDifferenceItemViewModel() : base(typeof(PatientDetailDifferenceItemViewModel).Name)
        {
        }

        /// <summary>
        /// The compare object whose values, field kind and selection this row shows and edits; the
        /// parent list keeps holding the same object.
        /// </summary>
        public PatientCompare InformationToDisplay { get; set; }
        /// <summary>
        /// Looked up from the resource class on every read, so raising a change notification is
        /// enough to show the label in a new language.
        /// </summary>
        public string FieldDisplayLabel { get { return GetFieldDisplayLabel(); } }
        /// <summary>
        /// Back reference to the list that owns this row; it is set by that list, and when it is
        /// null, selection changes are not passed on.
        /// </summary>
        public IPatientSyncDisDemographicViewModel PatientSyncDisDemographicViewModel { get; set; }
        public CompareSelectionChoice Selection
        {
            get { return InformationToDisplay.Selection; }
            set
            {
                // Returning early on an unchanged value skips both the parent notification and the
                // three property events, which keeps checkbox bindings that write back the same
                // value from notifying the parent again.
                if (InformationToDisplay.Selection == value)
                {
                    return;
                }

                InformationToDisplay.Selection = value;

                // The parent is told before the row's own events are raised, so it recomputes the
                // selected differences from the value just stored.
                if (PatientSyncDisDemographicViewModel != null)
                {
                    PatientSyncDisDemographicViewModel.OnSelectionChanged();
                }

                RaisePropertyChanged(() => Selection);
                // LocalChecked and RemoteChecked are derived from Selection, so they need their
                // own notifications to update both checkboxes.
                RaisePropertyChanged(() => LocalChecked);
                RaisePropertyChanged(() => RemoteChecked);
            }
        }
        
        public Boolean LocalChecked
        {
            get { return Selection == CompareSelectionChoice.Local; }
            // Writing false always gives None, whatever the current choice; for example, with
            // Remote selected, LocalChecked = false clears the selection to None.
            set { Selection = value ? CompareSelectionChoice.Local : CompareSelectionChoice.None; }
        }

        public Boolean RemoteChecked
        {
            get { return Selection == CompareSelectionChoice.Remote; }
            set { Selection = value ? CompareSelectionChoice.Remote : CompareSelectionChoice.None; }
        }

        public String LocalValue
        {
            // Formatted on every read from the compare object's local value, using the field kind
            // to pick the format.
            get { return ConvertDataValue(InformationToDisplay.ValueLocal, InformationToDisplay.CompareOptions); }
        }

        public String RemoteValue
        {
            get { return ConvertDataValue(InformationToDisplay.ValueRemote, InformationToDisplay.CompareOptions); }
        }

        /// <summary>
        /// Turns a compared value into display text; a null value gives an empty string, and the
        /// cast in each case requires the value to have the type that matches the field kind.
        /// </summary>
        private static String ConvertDataValue(Object valueToDisplay, CompareOptions valueType)
        {
            if (valueToDisplay == null)
            {
                return String.Empty;
            }

            switch (valueType)
            {
                case CompareOptions.BirthDate:
                    // Uses the current culture's short date pattern, so the shown text follows the
                    // culture in use.
                    return ((DateTime)valueToDisplay).ToShortDateString();

                case CompareOptions.AddressProvince:
                    var province = (ProvinceDataContract)valueToDisplay;

                    // The abbreviation is preferred and the full name is only the fallback; with
                    // both null the result is an empty string.
                    if (province.Abbreviation == null)
                    {
                        return province.Name == null ? String.Empty : province.Name.Current;
                    }

                    return province.Abbreviation.Current;

                case CompareOptions.AddressCountry:
                    var country = (CountryDataContract)valueToDisplay;
                    return country.Name == null ? String.Empty : country.Name.Current;

                default:
                    return valueToDisplay.ToString();
            }
        }

        /// <summary>
        /// Virtual and tied to the remote visibility, so both columns show together, and only when
        /// the field differs, unless a subclass overrides it.
        /// </summary>
        public virtual Boolean DisplayModeVisibilityLocal
        {
            get { return DisplayModeVisibilityRemote; }
        }

        public Boolean DisplayModeVisibilityRemote
        {
            get { return InformationToDisplay.IsDifferent; }
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // The label is computed at read time, so only the notification is needed after the
            // language changes.
            RaisePropertyChanged(() => FieldDisplayLabel);
        }

        private string GetFieldDisplayLabel()
        {
            switch (InformationToDisplay.CompareOptions)
            {
                case CompareOptions.FirstName:
                        return PatientDetailDifferenceViewModel.FirstNameLabel;
                case CompareOptions.LastName:
                        return PatientDetailDifferenceViewModel.LastNameLabel;
                case CompareOptions.AlterFirstName:
                        return PatientDetailDifferenceViewModel.AlterFirstNameLabel;
                case CompareOptions.AlterLastName:
                        return PatientDetailDifferenceViewModel.AlterLastNameLabel;
                case CompareOptions.MiddleName:
                        return PatientDetailDifferenceViewModel.MiddleNameLabel;
                case CompareOptions.BirthDate:
                        return PatientDetailDifferenceViewModel.DateOfBirthLabel;
                case CompareOptions.Phn:
                        return PatientDetailDifferenceViewModel.PhnLabel;
                case CompareOptions.AddressStreetNumber:
                        return PatientDetailDifferenceViewModel.AddressNumberLabel;
                case CompareOptions.AddressStreetName:
                        return PatientDetailDifferenceViewModel.AddressStreetLabel;
                case CompareOptions.AddressProvince:
                        return PatientDetailDifferenceViewModel.ProvinceLabel;
                case CompareOptions.AddressPostalCode:
                        return PatientDetailDifferenceViewModel.PostalCodeLabel;
                case CompareOptions.AddressCity:
                        return PatientDetailDifferenceViewModel.AddressCity;
                case CompareOptions.AddressUnitSuiteApt:
                        return PatientDetailDifferenceViewModel.AppartmentLabel;
                case CompareOptions.AddressCountry:
                        return PatientDetailDifferenceViewModel.AddressCountry;
                case CompareOptions.Gender:
                        return PatientDetailDifferenceViewModel.GenderLabel;
                case CompareOptions.ContactHomePhone:
                        return PatientDetailDifferenceViewModel.ContactHomePhoneLabel;
                case CompareOptions.ContactWorkPhone:
                        return PatientDetailDifferenceViewModel.ContactWorkPhoneLabel;
                case CompareOptions.ContactCellPhone:
                        return PatientDetailDifferenceViewModel.ContactCellPhoneLabel;
                case CompareOptions.ContactPagerPhone:
                        return PatientDetailDifferenceViewModel.ContactPagerPhoneLabel;
                case CompareOptions.MotherLastName:
                        return PatientDetailDifferenceViewModel.MotherLastNameLabel;
                case CompareOptions.MotherFirstName:
                        return PatientDetailDifferenceViewModel.MotherFirstNameLabel;
                case CompareOptions.FatherLastName:
                        return PatientDetailDifferenceViewModel.FatherLastNameLabel;
                case CompareOptions.FatherFirstName:
                        return PatientDetailDifferenceViewModel.FatherFirstNameLabel;
                // Field kinds with no label mapping show this fixed untranslated text rather than
                // failing.
                default:
                    return "Not Translated";
            }
        }

        public void SetPatientDetailDifferenceItemData(PatientCompare compareData)
        {
            // The update is bracketed by turning Active off and Loading on, and both are restored
            // afterwards even when no data is given.
            Active = false;
            Loading = true;

            ClearDirtyFlags();
            // A null argument keeps the previously shown compare object, so the row is not
            // emptied.
            if (null != compareData)
            {
                InformationToDisplay = compareData;
            }
            Active = true;
            Loading = false;
        }

        #region Navigation Service

        /// <summary>
        /// Both navigation overrides throw, carrying this type and the request type, so this row
        /// cannot be reached through a navigation request.
        /// </summary>
        protected override Boolean IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion
    }
}
