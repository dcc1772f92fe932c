/*
 * Row view model for one compliance-pack output summary in a patient's outputs grid; all display
 * text is derived from the bound summary contract held in Binding. The bound summary is replaced
 * through SetCurrentModel or SetCurrentCompliancePackOutputSummary, which clear dirty flags before
 * assigning it. Status, type and printing-format texts are localized by the active culture, so
 * OnLanguageChange re-raises them through RefreshDataModel. The row is not reachable by
 * navigation: it accepts any request but throws when navigated to.
 */
using System;
using Infrastructure.DataContract;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientCompliancePackOutputsGridViewItemModel : GridViewItemModel<CompliancePackOutputSummaryDataContract>, IPatientCompliancePackOutputsGridViewItemModel
    {
        #region Constructors

        public PatientCompliancePackOutputsGridViewItemModel()
            : base(typeof(PatientCompliancePackOutputsGridViewItemModel).Name)
        {
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return true;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion

        /// <summary>
        /// Hands the bound summary back through the ref parameter, replacing whatever the caller
        /// passed in.
        /// </summary>
        public override void AssignDataContext(ref CompliancePackOutputSummaryDataContract dataContract)
        {
            dataContract = Binding;
        }

        #region Public properties
        public Guid OutputUniqueId
        {
            // Guid.Empty stands for "no summary bound".
            get { return Binding?.UniqueId ?? Guid.Empty; }
        }

        public string CompliancePackStartDate
        {
            get
            {
	            if (Binding == null)
		            return string.Empty;
	            var converter = new DateConverter();
				// Formatting goes through DateConverter with no converter parameter and no culture
				// argument.
				return (string)converter.Convert(Binding.StartDate, typeof(string), null, null);
            }
        }

        public string CompliancePackStatus
        {
            get
            {
                if (Binding == null)
                    return string.Empty;

                // Any culture name starting with "en-" (for example "en-CA") selects English text,
                // and every other name, including "fr-CA" or a bare "en", selects French; the same
                // rule is repeated in each localized property below.
                return Binding.Status.GetLocalizedText(ViewModelFactory.ApplicationContext.ActiveCultureName.StartsWith("en-")
                        ? LanguageHelper.CultureConstant.CiEn
                        : LanguageHelper.CultureConstant.CiFr);
            }
        }

        public string CompliancePackType
        {
            get
            {
                // Only the SynMed subtype gets a composed label; every other subtype and a missing
                // subtype fall through to the return at the end.
                if (Binding != null && Binding.SubType.HasValue)
                {
                    if ((Infrastructure.DataContract.Enum.CompliancePackType)Binding.SubType.Value == Infrastructure.DataContract.Enum.CompliancePackType.SynMed)
                    {
                        // For SynMed the Format value is read as a SynMed packaging type: with
                        // Format set the label is "<packaging text> - <type text>", and without it
                        // only the type text is shown.
                        var prefix = Binding.Format.HasValue ? string.Concat(((SupportedSynMedPackagingType) Binding.Format).GetLocalizedText(
                            ViewModelFactory.ApplicationContext.ActiveCultureName.StartsWith("en-")
                                ? LanguageHelper.CultureConstant.CiEn
                                : LanguageHelper.CultureConstant.CiFr), " - ") : string.Empty;
                        var suffix = ((CompliancePackType)Binding.SubType).GetLocalizedText(
                            ViewModelFactory.ApplicationContext.ActiveCultureName.StartsWith("en-")
                                ? LanguageHelper.CultureConstant.CiEn
                                : LanguageHelper.CultureConstant.CiFr);

                        return string.Concat(prefix, suffix);
                    }
                }
                    
                // With no SubType the text of CompliancePackType.BasedOnRxDistributionMode is shown.
                return Binding != null && Binding.SubType.HasValue
                    ? ((CompliancePackType) Binding.SubType).GetLocalizedText(
                        ViewModelFactory.ApplicationContext.ActiveCultureName.StartsWith("en-")
                            ? LanguageHelper.CultureConstant.CiEn
                            : LanguageHelper.CultureConstant.CiFr)
                    : Infrastructure.DataContract.Enum.CompliancePackType.BasedOnRxDistributionMode.GetLocalizedText(
                        ViewModelFactory.ApplicationContext.ActiveCultureName.StartsWith("en-")
                            ? LanguageHelper.CultureConstant.CiEn
                            : LanguageHelper.CultureConstant.CiFr);
            }
        }

        /// <summary>
        /// The output number is shown as plain text.
        /// </summary>
        public string CompliancePackId
        {
            get
            {
                return Binding == null
                    ? String.Empty
                    : Binding.OutputNumber.ToString();
            }
        }

        public string CompliancePackPrintingFormat
        {
            get
            {
                // The same Format value used as a SynMed packaging type above is read here as a
                // printing format; when it is absent the stored printing-preference name is shown
                // instead.
                if (Binding == null)
                {
                    return String.Empty;
                }
                else if (Binding.Format.HasValue)
                {
                    return ((CompliancePackPrintingFormat) Binding.Format).GetLocalizedText(
                        ViewModelFactory.ApplicationContext.ActiveCultureName.StartsWith("en-")
                            ? LanguageHelper.CultureConstant.CiEn
                            : LanguageHelper.CultureConstant.CiFr);
                }
                else 
                {
                    return Binding.PrintingPreferenceName;                
                }
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Only the three culture-dependent texts are re-raised; the id, start date and unique id
        /// are not notified here.
        /// </summary>
        public override void RefreshDataModel()
        {            
            RaisePropertyChanged(() => CompliancePackStatus);
            RaisePropertyChanged(() => CompliancePackType);
            RaisePropertyChanged(() => CompliancePackPrintingFormat);
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RefreshDataModel();
        }

        public override void SetDirtyRow()
        {
        }

        /// <summary>
        /// Flags are cleared before the new summary is assigned, so state from the previous summary
        /// does not carry over; Active and Loading are set back only after Binding holds the new
        /// value.
        /// </summary>
        public void SetCurrentCompliancePackOutputSummary(CompliancePackOutputSummaryDataContract compliancePackOutputSummaryDataContract)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            Binding = compliancePackOutputSummaryDataContract;

            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Routes the generic base entry point to the same loading sequence.
        /// </summary>
        public override void SetCurrentModel(CompliancePackOutputSummaryDataContract model)
        {
            SetCurrentCompliancePackOutputSummary(model);
        }
        #endregion
    }
}
