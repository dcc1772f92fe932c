/*
 * Presents one group as read-only display strings for a details tab. Group data arrives only
 * through RefreshGroupDetailsData, which stores the group together with its dispensing option,
 * compliance pack print parameters and pricing policy in four fields that every getter reads;
 * nothing is cached, each string is rebuilt on each read. Because of that, RefreshProperties must
 * raise PropertyChanged for each property after the fields change, and again on a language change,
 * since enum and time texts are rendered with the current UI culture. Both navigation overrides
 * throw, so the view model is fed by the refresh call and not by navigation.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Threading;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Groups;
using Pharmacy.Presentation.Container.Event.Groups.Argument;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using System.ComponentModel.Design;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(Pharmacy.Presentation.ViewModelService.Converter.ViewModelConverter<GroupDetailsViewModel, Pharmacy.Presentation.Module.Prescription.Interface.IGroupDetailsViewModel>))]
    public class GroupDetailsViewModel : ContainerViewModel, IGroupDetailsViewModel
    {
        /// <summary>
        /// Group whose details are shown; null until the first accepted refresh, and while null
        /// every getter returns an empty string, except the receipt format, which falls back to the
        /// Label text.
        /// </summary>
        private GroupDataContract _currentGroup;
        /// <summary>
        /// Pricing policy of the group; CurrentGroupPriceCode stays empty while this is null.
        /// </summary>
        private PricingPolicyDataContract _pricingPolicy;
        /// <summary>
        /// Dispensing option linked to the group; only its Name.Current value is displayed.
        /// </summary>
        private DispensingOptionDataContract _currentGroupDispensingoption;
        /// <summary>
        /// Compliance pack print parameters; when they are present and the group has a printing
        /// preference, their preference name replaces the packaging type in
        /// CurrentGroupTemplateFormat.
        /// </summary>
        private PrintCompliancePackParamDataContract _currentCompliancePackParameters;

        #region Exposed properties to views

        #region GroupDetailsTab Binding Properties
        public string CurrentGroupNumber
        {
            get { return _currentGroup == null ? string.Empty : _currentGroup.Number; }
        }

        public string CurrentGroupType
        {
            get
            {
                // Type is nullable, so it is checked before localizing; the text is produced for
                // the current UI culture on every read, which is why OnLanguageChange re-raises
                // this property.
                return _currentGroup == null || !_currentGroup.Type.HasValue ? string.Empty : EnumHelper.GetLocalizedText(_currentGroup.Type, Thread.CurrentThread.CurrentUICulture);
            }
        }

        public string CurrentGroupName
        {
            get { return _currentGroup == null ? string.Empty : _currentGroup.Name; }
        }

        public string CurrentGroupLtcAddress
        {
            get
            {
                // Each LongTermCare getter guards both the group and its LongTermCare block, so a
                // group without that block shows blanks instead of throwing.
                return _currentGroup == null || _currentGroup.LongTermCare == null ? string.Empty : _currentGroup.LongTermCare.Address;
            }
        }

        public string CurrentGroupLtcCity
        {
            get
            {
                return _currentGroup == null || _currentGroup.LongTermCare == null ? string.Empty : _currentGroup.LongTermCare.City;
            }
        }

        public string CurrentGroupLtcProvince
        {
            get
            {
                // Province is a nullable enum, so it also needs a value before it can be
                // localized.
                return _currentGroup == null || _currentGroup.LongTermCare == null || !_currentGroup.LongTermCare.Province.HasValue ? string.Empty : EnumHelper.GetLocalizedText(_currentGroup.LongTermCare.Province, Thread.CurrentThread.CurrentUICulture);
            }
        }

        public string CurrentGroupLtcPostalCode
        {
            get
            {
                return _currentGroup == null || _currentGroup.LongTermCare == null ? string.Empty : _currentGroup.LongTermCare.PostalCode;
            }
        }

        public string CurrentGroupLtcTelephone
        {
            get
            {
                return _currentGroup == null || _currentGroup.LongTermCare == null ? string.Empty : _currentGroup.LongTermCare.PhoneNumber;
            }
        }

        public string CurrentGroupLtcFaxNumber
        {
            get
            {
                return _currentGroup == null || _currentGroup.LongTermCare == null ? string.Empty : _currentGroup.LongTermCare.FaxNumber;
            }
        }
        public string CurrentGroupNote
        {
            get
            {
                // A null note is mapped to an empty string so the binding does not receive null.
                return _currentGroup == null ||  _currentGroup.Note==null ? string.Empty : _currentGroup.Note;
            }
        }

        public string CurrentGroupLtcContactName
        {
            get
            {
                return _currentGroup == null || _currentGroup.LongTermCare == null ? string.Empty : _currentGroup.LongTermCare.ContactName;
            }
        }

        public string CurrentGroupLtcContactEmail
        {
            get
            {
                return _currentGroup == null || _currentGroup.LongTermCare == null ? string.Empty : _currentGroup.LongTermCare.ContactEmail;
            }
        }

        public string CurrentGroupLtcContactPhone
        {
            get
            {
                return _currentGroup == null || _currentGroup.LongTermCare == null ? string.Empty : _currentGroup.LongTermCare.ContactPhoneNumber;
            }
        }

        public string CurrentGroupDispensingoptionName
        {
            get
            {
                // Needs both the group and the dispensing option to be set before reading the
                // option's name.
                return _currentGroup == null || _currentGroupDispensingoption == null ? string.Empty : _currentGroupDispensingoption.Name.Current;
            }
        }

        public string CurrentGroupTemplateFormat
        {
            get
            {
                if (_currentGroup == null)
                {
                    return string.Empty;
                }

                // Example: a group with a printing preference and loaded parameters shows the
                // parameters' PrintingPreferenceName; if either is missing, a group with a
                // packaging type shows that type's localized text, and one without shows an empty
                // string.
                if(_currentGroup.CompliancePackPrintingPreference == null || _currentCompliancePackParameters == null)
                {
                    return _currentGroup.DistributionMethodPackagingType != null
                    ? _currentGroup.DistributionMethodPackagingType.Value.GetLocalizedText() : String.Empty;
                }

                return _currentCompliancePackParameters.PrintingPreferenceName;
            }
        }

        public string CurrentGroupManagementPeriod
        {
            get
            {
                // Nullable values here are formatted with their default ToString, with no explicit
                // format or culture argument.
                return _currentGroup == null || !_currentGroup.ManagementPeriod.HasValue ? string.Empty : _currentGroup.ManagementPeriod.ToString();
            }
        }

        public string CurrentGroupManagementDay
        {
            get
            {
                return _currentGroup == null || !_currentGroup.ManagementDay.HasValue ? string.Empty : EnumHelper.GetLocalizedText(_currentGroup.ManagementDay.Value, Thread.CurrentThread.CurrentUICulture);
            }
        }

        public string CurrentGroupCompliancePackStartDay
        {
            get
            {
                return
                    _currentGroup == null || !_currentGroup.CompliancePackStartDay.HasValue ? string.Empty : EnumHelper.GetLocalizedText(_currentGroup.CompliancePackStartDay.Value, Thread.CurrentThread.CurrentUICulture);
            }
        }

        public string CurrentGroupMonthlyAdministrationFee
        {
            get
            {
                return
                    _currentGroup == null || !_currentGroup.MonthlyAdministrationFee.HasValue ? string.Empty : _currentGroup.MonthlyAdministrationFee.ToString();
            }
        }

        public string CurrentGroupAdministrativeFeePerService
        {
            get
            {
                return
                    _currentGroup == null || !_currentGroup.AdministrativeFeePerService.HasValue ? string.Empty : _currentGroup.AdministrativeFeePerService.ToString();
            }
        }

        public string CurrentGroupPriceCode
        {
            get
            {
                // Combines code and name, so price code A with name Retail shows as "A (Retail)";
                // both the group and the policy must be set.
                return _currentGroup == null || _pricingPolicy == null ? string.Empty : string.Format("{0} ({1})", _pricingPolicy.PriceCode, _pricingPolicy.Name);
            }
        }

        public string CurrentGroupPatientSortOrder
        {
            get
            {
                return _currentGroup == null ? string.Empty : EnumHelper.GetLocalizedText(_currentGroup.PatientSortOrder, Thread.CurrentThread.CurrentUICulture);
            }
        }


        public string CurrentGroupReceiptPrintFormat
        {
            get
            {
                // Unlike the other getters this never yields an empty string: with no group or no
                // stored format it shows the localized PrintFormat.Label text.
                return _currentGroup == null || !_currentGroup.ReceiptPrintFormat.HasValue ? EnumHelper.GetLocalizedText(PrintFormat.Label, Thread.CurrentThread.CurrentUICulture) : EnumHelper.GetLocalizedText(_currentGroup.ReceiptPrintFormat, Thread.CurrentThread.CurrentUICulture);
            }
        }

        public string CurrentGroupHoaMorning
        {
            get
            {
                // The stored time of day is added to today's date only so it can be printed with
                // ToShortTimeString, after the resource label; for example 08:30 prints as 8:30 AM
                // under en-US.
                return _currentGroup == null || !_currentGroup.HoaMorning.HasValue ? String.Empty : Resources.GroupDetailsViewModel.HoaMorning + DateTime.Today.Add(_currentGroup.HoaMorning.Value).ToShortTimeString();
            }
        }

        public string CurrentGroupHoaNoon
        {
            get
            {
                return _currentGroup == null || !_currentGroup.HoaNoon.HasValue ? String.Empty : Resources.GroupDetailsViewModel.HoaNoon + DateTime.Today.Add(_currentGroup.HoaNoon.Value).ToShortTimeString();
            }
        }

        public string CurrentGroupHoaDinner
        {
            get
            {
                return _currentGroup == null || !_currentGroup.HoaDinner.HasValue ? String.Empty : Resources.GroupDetailsViewModel.HoaDinner + DateTime.Today.Add(_currentGroup.HoaDinner.Value).ToShortTimeString();
            }
        }

        public string CurrentGroupHoaNight
        {
            get
            {
                return _currentGroup == null || !_currentGroup.HoaNight.HasValue ? String.Empty : Resources.GroupDetailsViewModel.HoaNight + DateTime.Today.Add(_currentGroup.HoaNight.Value).ToShortTimeString();
            }
        }

        public string CurrentGroupCompliancePackPreparationFee
        {
            get
            {
                // Fee and fee type must both be set, the same test as the type getter below, so
                // the pair appears or disappears together; "0.00##" keeps two to four decimals, so
                // 5 shows as 5.00 and 1.125 as 1.125.
                return _currentGroup == null || !_currentGroup.CompliancePackPreparationFee.HasValue || !_currentGroup.CompliancePackPreparationFeeType.HasValue ? String.Empty : _currentGroup.CompliancePackPreparationFee.Value.ToString("0.00##");
            }
        }

        public string CurrentGroupCompliancePackPreparationFeeType
        {
            get
            {
                return _currentGroup == null || !_currentGroup.CompliancePackPreparationFee.HasValue || !_currentGroup.CompliancePackPreparationFeeType.HasValue ? String.Empty : _currentGroup.CompliancePackPreparationFeeType.Value.GetLocalizedTextForSentence();
            }
        }
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Passes the class name to the base container view model.
        /// </summary>
        public GroupDetailsViewModel()
            : base(typeof(GroupDetailsViewModel).Name)
        {
        }
        #endregion Constructors

        #region Public methods
        /// <summary>
        /// A null argument, or one without a group, is ignored and the previous values stay
        /// displayed. Otherwise all four fields are overwritten together, including with null for
        /// any companion contract the argument lacks, and bindings are then notified.
        /// </summary>
        public void RefreshGroupDetailsData(GroupSelectedEventArgs groupArgument)
        {
            if (groupArgument != null && groupArgument.GroupDataContract != null)
            {
                _currentGroup = groupArgument.GroupDataContract;
                _currentGroupDispensingoption = groupArgument.DispensingOptionDataContract;
                _currentCompliancePackParameters = groupArgument.CompliancePackParameters;
                _pricingPolicy = groupArgument.PricingPolicy;
                if (groupArgument.GroupDataContract != null)
                {
                    RefreshProperties();
                }
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Raises PropertyChanged for every display property; a new getter must be added here, or
        /// its binding will not update after a refresh or a language change.
        /// </summary>
        private void RefreshProperties()
        {
            // Group Details Property
            RaisePropertyChanged(() => CurrentGroupNumber);
            RaisePropertyChanged(() => CurrentGroupType);
            RaisePropertyChanged(() => CurrentGroupName);
            RaisePropertyChanged(() => CurrentGroupLtcAddress);
            RaisePropertyChanged(() => CurrentGroupLtcCity);
            RaisePropertyChanged(() => CurrentGroupLtcProvince);
            RaisePropertyChanged(() => CurrentGroupLtcPostalCode);
            RaisePropertyChanged(() => CurrentGroupLtcTelephone);
            RaisePropertyChanged(() => CurrentGroupLtcFaxNumber);
            RaisePropertyChanged(() => CurrentGroupNote);
            RaisePropertyChanged(() => CurrentGroupLtcContactName);
            RaisePropertyChanged(() => CurrentGroupLtcContactEmail);
            RaisePropertyChanged(() => CurrentGroupLtcContactPhone);
            RaisePropertyChanged(() => CurrentGroupDispensingoptionName);
            RaisePropertyChanged(() => CurrentGroupTemplateFormat);
            RaisePropertyChanged(() => CurrentGroupManagementPeriod);
            RaisePropertyChanged(() => CurrentGroupManagementDay);
            RaisePropertyChanged(() => CurrentGroupMonthlyAdministrationFee);
            RaisePropertyChanged(() => CurrentGroupAdministrativeFeePerService);
            RaisePropertyChanged(() => CurrentGroupPriceCode);
            RaisePropertyChanged(() => CurrentGroupPatientSortOrder);
            RaisePropertyChanged(() => CurrentGroupCompliancePackStartDay);
            RaisePropertyChanged(() => CurrentGroupReceiptPrintFormat);
            RaisePropertyChanged(() => CurrentGroupHoaMorning);
            RaisePropertyChanged(() => CurrentGroupHoaNoon);
            RaisePropertyChanged(() => CurrentGroupHoaDinner);
            RaisePropertyChanged(() => CurrentGroupHoaNight);
            RaisePropertyChanged(() => CurrentGroupCompliancePackPreparationFee);
            RaisePropertyChanged(() => CurrentGroupCompliancePackPreparationFeeType);
        }
        public override void OnLanguageChange(CultureInfo culture)
        {
            // Re-raising every property makes bindings read the localized enum and time texts
            // again before the base class handles the change.
            RefreshProperties();
            base.OnLanguageChange(culture);
        }
        #endregion

        #region Navigation
        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            // Both navigation entry points throw RequestNavigateDeprecatedException with this type
            // and the request type, so any region navigation to this view model fails.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion
    }
}
