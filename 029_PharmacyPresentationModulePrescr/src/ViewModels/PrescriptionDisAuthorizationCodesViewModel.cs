using System;
using System.ComponentModel;
using System.Linq;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Enums;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService.Converter;
using System.Globalization;
using Pharmacy.Presentation.ViewModelService.Navigation;
using PrescriptionDisAuthorizationCodes = Pharmacy.Presentation.Module.Prescription.ViewModels.Resources.PrescriptionDisAuthorizationCodesViewModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Lists authorization codes for a prescription, sorted by type, with wording that depends on
    /// whether only drug exception codes are shown.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PrescriptionDisAuthorizationCodesViewModel, IPrescriptionDisAuthorizationCodesViewModel>))]
    public class PrescriptionDisAuthorizationCodesViewModel : ContainerViewModel, IPrescriptionDisAuthorizationCodesViewModel
    {
        private bool _isShowingDisDrugExceptionCodeOnly;
        public ObservableConcurrentCollection<IDisAuthorizationReasonViewModel> DisDrugExceptionCodes { get; set; }
        
        #region constructors
        
        public PrescriptionDisAuthorizationCodesViewModel()
            : base(typeof(PrescriptionDisAuthorizationCodesViewModel).Name)
        {
        }
        #endregion constructors
        
        #region overridden methods
        /// <summary>
        /// The messages are resource strings, so a language switch must re-raise them for the view
        /// to re-read them.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            RaisePropertyChanged(() => NoAuthorizationCodeMessage);
            RaisePropertyChanged(() => AuthorizationCodeTooltip);
        }
        #endregion overridden methods
        
        #region public methods

        public void SetPrescriptionDisAuthorizationCodesData(DisSpecialProgramDataContract[] specialProgramData, bool showDisExceptionDrugCodeOnly)
        {
            // The view is marked inactive and loading while the list is rebuilt, and active again
            // at the end.
            Active = false;
            Loading = true;
            this.ClearDirtyFlags();

            // The collection is created once and afterwards cleared in place, so bindings to the
            // existing instance keep working.
            if (DisDrugExceptionCodes == null)
            {
                DisDrugExceptionCodes = new ObservableConcurrentCollection<IDisAuthorizationReasonViewModel>();
            }
            else
            {
                DisDrugExceptionCodes.Clear();
            }

            if (specialProgramData != null)
            {
                var specialPrograms = specialProgramData;
                if (specialPrograms?.Any() == true)
                {
                    // Items are sorted by the numeric value of their Type before being added in
                    // one batch.
                    DisDrugExceptionCodes.AddRange(specialPrograms.Select(des => new DisAuthorizationReasonViewModel(des))
                        .OrderBy(des => (int)(des.Type)).ToArray());
                }
            }

            // The flag is set before the notifications so both messages read the new mode.
            _isShowingDisDrugExceptionCodeOnly = showDisExceptionDrugCodeOnly;
            RaisePropertyChanged(() => DisDrugExceptionCodes);
            RaisePropertyChanged(() => NoAuthorizationCodeMessage);
            RaisePropertyChanged(() => AuthorizationCodeTooltip);

            Active = true;
            Loading = false;
        }

        /// <summary>
        /// With the flag off, the text also covers Rx reasons, not only authorization codes.
        /// </summary>
        public string NoAuthorizationCodeMessage
        {
            get
            {
                if (!_isShowingDisDrugExceptionCodeOnly)
                {
                    return PrescriptionDisAuthorizationCodes.NoAuthorizationCodeOrRxReason;
                }
                return PrescriptionDisAuthorizationCodes.NoAuthorizationCode;
            }
        }

        public string AuthorizationCodeTooltip
        {
            get
            {
                if (!_isShowingDisDrugExceptionCodeOnly)
                {
                    return PrescriptionDisAuthorizationCodes.AuthorizationCodesOrRxReasonsTooltip;
                }
                return PrescriptionDisAuthorizationCodes.AuthorizationCodesTooltip;
            }
        }
        #endregion public methods
        /// <summary>
        /// Navigation to this view is not supported; data arrives only through
        /// SetPrescriptionDisAuthorizationCodesData.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
