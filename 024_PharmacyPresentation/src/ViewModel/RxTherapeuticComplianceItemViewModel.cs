/*
 * Wraps one TherapeuticComplianceItemDataContract for display and exposes formatted, null-tolerant
 * values for a compliance row. Each property reads the wrapped item on every get and falls back to
 * an empty string, zero, null or false when no item is set. Setting TherapeuticComplianceItem or
 * DateSuffix raises no change notification, so bindings show new values only when they read them
 * again.
 */
using System;
using Infrastructure.DataContract.Formatter;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Infrastructure.Common.Helpers;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.ViewModel
{
    public class RxTherapeuticComplianceItemViewModel : ContainerViewModel<TherapeuticComplianceItemDataContract>, IRxTherapeuticComplianceItemViewModel
    {

        #region Constructors

        public RxTherapeuticComplianceItemViewModel()
            : base(typeof(RxTherapeuticComplianceItemViewModel).Name)
        {

        }

        #endregion

        public TherapeuticComplianceItemDataContract TherapeuticComplianceItem { get; set; }

        public string DateSuffix { get; set; }

        public string ServiceDateString
        {
            get
            {
                // With no item, the cell is empty rather than showing a date.
                if (TherapeuticComplianceItem == null)
                {
                    return string.Empty;
                }
                // The service date is converted to local time and formatted for the active
                // application culture, then DateSuffix is appended; a null suffix adds nothing.
                return DateTimeFormatter.GetLocalizedDate(
                    TherapeuticComplianceItem.ServiceDate.ToLocalTime(),
                    LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName),
                    TimeZoneInfo.Local)
                    + DateSuffix;
            }
        }

        public int? DaysSupply
        {
            get
            {
                // Gives null when no item is set, while DaysBeforeRenewal below gives 0 in that
                // case.
                return TherapeuticComplianceItem?.DaysSupply;
            }
        }

        public int? DaysBeforeRenewal
        {
            get
            {
                return TherapeuticComplianceItem == null ? 0 : TherapeuticComplianceItem.DaysBeforeRenewal;
            }
        }

        public string DaysBeforeRenewalLabel
        {
            get
            {
                if (TherapeuticComplianceItem == null)
                {
                    return string.Empty;
                }

                // For example, DaysBeforeRenewal 5 becomes "5 (MR)" when HasEarlyDispenseCode is
                // true and "5" otherwise.
                var result = TherapeuticComplianceItem.HasEarlyDispenseCode
                    ? $"{TherapeuticComplianceItem.DaysBeforeRenewal} (MR)"
                    : TherapeuticComplianceItem.DaysBeforeRenewal.ToString();

                return result;
            }
        }

        public int DaysSupplyDifference
        {
            get
            {
                // Gives 0 when there is no item or no cumulative delta.
                return TherapeuticComplianceItem?.CumulativeDelta ?? 0;                
            }
        }

        public bool HasEarlyDispenseCode
        {
            get
            {
                var result = TherapeuticComplianceItem != null ? TherapeuticComplianceItem.HasEarlyDispenseCode : false;
                return result;
            }
        }

        public bool IsMostRecentService
        {
            get
            {
                return TherapeuticComplianceItem != null ? TherapeuticComplianceItem.IsMostRecentService : false;
            }
        }

        public bool IsRenewable
        {
            get
            {
                return TherapeuticComplianceItem != null ? TherapeuticComplianceItem.IsRenewable : false;
            }
        }
    }
}
