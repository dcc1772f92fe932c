/*
 * Parses and renders a deferred-send setting stored as "type/startDate". The string constructor
 * splits on '/', parses the first part as a PharmacyLinkSendDeferredRx name or number and keeps
 * the second only if DateTime.TryParse accepts it; ToDatabaseValue writes the same form back.
 * GetDisplayableValue localizes the type, and GetPharmacyLinkSendDeferredRxStartDate maps the
 * setting to a DateTime, using MinValue and MaxValue as bounds.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.PharmacyLink
{
    [DataContract]
    public class PharmacyLinkSendDeferredRxDataContract
    {
        public PharmacyLinkSendDeferredRxDataContract() { }
        /// <summary>
        /// Null, whitespace or unparseable type text leaves the enum at its default value 0 and the
        /// date empty.
        /// </summary>
        public PharmacyLinkSendDeferredRxDataContract(string completeValue)
        {
            var result = completeValue;
            string startDate = string.Empty;
            if (!string.IsNullOrWhiteSpace(completeValue) && completeValue.Contains('/'))
            {
                // For "2/x" the type text is "2" and "x" is kept only if it parses as a date; text
                // after a second slash is dropped.
                var pharmacyLinkSendDeferredRx = completeValue.Split('/');
                if(pharmacyLinkSendDeferredRx.Length >= 2)
                {
                    startDate = pharmacyLinkSendDeferredRx[1];
                }
                result = pharmacyLinkSendDeferredRx[0];
            }

            System.Enum.TryParse<PharmacyLinkSendDeferredRx>(result, out var value);
            PharmacyLinkSendDeferredRxType = value;
            // An accepted date is stored exactly as written; the RegularExpression below checks
            // its yyyy-MM-dd shape separately.
            PharmacyLinkSendDeferredRxStartDate = DateTime.TryParse(startDate, out _) ? startDate : string.Empty;
        }

        [DataMember]
        public PharmacyLinkSendDeferredRx PharmacyLinkSendDeferredRxType { get; set; }

        /// <summary>
        /// Checks shape only: four digits, month 01–12, day 01–31, so day 31 matches in any month;
        /// RegularExpressionAttribute treats null and empty as valid.
        /// </summary>
        [DataMember]
        [RegularExpression(@"^\d{4}-((0[1-9])|(1[012]))-((0[1-9]|[12]\d)|3[01])$", ErrorMessageResourceType = typeof(ConfigurationDataContractRes), ErrorMessageResourceName = "DateValueNotValid")]
        [Display(ResourceType = typeof(ConfigurationDataContractRes), Name = "StartDate")]
        public string PharmacyLinkSendDeferredRxStartDate { get; set; }
    }

    public static class PharmacyLinkSendDeferredRxDataContractExtensions
    {
        public static string ToDatabaseValue(this PharmacyLinkSendDeferredRxDataContract pharmacyLinkSendDeferredRx)
        {
            if (pharmacyLinkSendDeferredRx == null) { return null; }
            // The cast writes the number, not the name, e.g. value 2 with no date becomes "2/",
            // which the constructor reads back because Enum.TryParse accepts numeric strings.
            return $"{(int)pharmacyLinkSendDeferredRx.PharmacyLinkSendDeferredRxType}/{pharmacyLinkSendDeferredRx.PharmacyLinkSendDeferredRxStartDate}";
        }

        public static string GetDisplayableValue(this PharmacyLinkSendDeferredRxDataContract pharmacyLinkSendDeferredRx)
        {
            if (pharmacyLinkSendDeferredRx == null) { return null; }
            return GetDisplayableValue(pharmacyLinkSendDeferredRx.PharmacyLinkSendDeferredRxType, pharmacyLinkSendDeferredRx.PharmacyLinkSendDeferredRxStartDate, null);
        }

        /// <summary>
        /// Null type returns null; the date appears, as "date - text", only for
        /// OnlyIfRxEntryValidationSignOffIsDone with a non-empty date; CurrentUICulture is used
        /// when no culture is given.
        /// </summary>
        public static string GetDisplayableValue(PharmacyLinkSendDeferredRx? pharmacyLinkSendDeferredRxType, string pharmacyLinkSendDeferredRxStartDate, System.Globalization.CultureInfo cultureInfo = null)
        {
            if (!pharmacyLinkSendDeferredRxType.HasValue) { return null; }
            var culture = cultureInfo ?? System.Globalization.CultureInfo.CurrentUICulture;
            if (!string.IsNullOrEmpty(pharmacyLinkSendDeferredRxStartDate)
                && pharmacyLinkSendDeferredRxType.Value == PharmacyLinkSendDeferredRx.OnlyIfRxEntryValidationSignOffIsDone)
            {
                return $"{pharmacyLinkSendDeferredRxStartDate} - {EnumHelper.GetLocalizedText(pharmacyLinkSendDeferredRxType.Value, culture)}";
            }
            return EnumHelper.GetLocalizedText(pharmacyLinkSendDeferredRxType.Value, culture);
        }

        /// <summary>
        /// Null and every type other than the two handled ones give MaxValue; Never, or
        /// OnlyIfRxEntryValidationSignOffIsDone without a parseable date, gives MinValue.
        /// </summary>
        public static DateTime GetPharmacyLinkSendDeferredRxStartDate(this PharmacyLinkSendDeferredRxDataContract pharmacyLinkSendDeferredRx)
        {
            if (pharmacyLinkSendDeferredRx == null) { return DateTime.MaxValue; }
            switch (pharmacyLinkSendDeferredRx.PharmacyLinkSendDeferredRxType)
            {
                case PharmacyLinkSendDeferredRx.OnlyIfRxEntryValidationSignOffIsDone:
                    if (!string.IsNullOrWhiteSpace(pharmacyLinkSendDeferredRx.PharmacyLinkSendDeferredRxStartDate) && DateTime.TryParse(pharmacyLinkSendDeferredRx.PharmacyLinkSendDeferredRxStartDate, out var startDate))
                    {
                        return startDate;
                    }
                    return DateTime.MinValue;
                case PharmacyLinkSendDeferredRx.Never:
                    return DateTime.MinValue;
                default:
                    return DateTime.MaxValue;
            }
        }
    }
}
