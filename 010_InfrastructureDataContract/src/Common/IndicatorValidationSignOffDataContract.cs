/*
 * Holds a sign-off setting in three parts: a MissingRxEntryValidationSignOff type, a start date
 * kept as text and a notify-at-refill flag. It converts the setting to and from one
 * slash-separated string. ToDatabaseValue writes "type/startDate/flag" with the type as an
 * integer, and the string constructor reads that layout back, so the two must change together.
 * GetDisplayableValue builds localized text, and IsDateCorrectForService tests a creation date
 * against the start date.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Helper;

namespace Infrastructure.DataContract.Common
{
    [DataContract]
    public class IndicatorValidationSignOffDataContract
    {

        #region Constructor

        public IndicatorValidationSignOffDataContract()
        {
        }


        /// <summary>
        /// Any part that fails to parse falls back to the enum's zero value, an empty date or
        /// false. For example, "3//False" gives type 3, an empty start date and false.
        /// </summary>
        public IndicatorValidationSignOffDataContract(string completeValue)
        {
            string type = null;
            string startDate = null;
            string notifyAtRefill = null;

            if (!string.IsNullOrWhiteSpace(completeValue) && completeValue.Contains('/'))
            {
                var separatedValues = completeValue.Split('/');

                // Only a three-part value sets the flag. With four or more parts the flag stays
                // null and parses as false, while the type and date still come from the first two
                // parts.
                if (separatedValues.Length == 3)
                {
                    notifyAtRefill = separatedValues[2];
                }

                if (separatedValues.Length >= 2)
                {
                    startDate = separatedValues[1];
                }

                type = separatedValues[0];
            }
            else
            {
                // Without a slash, the whole input is read as the type and the date is empty.
                type = completeValue;
                startDate = string.Empty;
            }

            MissingRxEntryValidationSignOff outValue;
            // The TryParse result is ignored, so a failed parse leaves the enum's zero value.
            // Numeric text parses even to values the enum does not define, which is what lets the
            // integer written by ToDatabaseValue round-trip.
            System.Enum.TryParse(type, out outValue);
            IndicatorValidationSignOffType = outValue;

            DateTime outDate;
            // The original text is kept only when DateTime.TryParse accepts it under the current
            // culture; otherwise the date becomes empty rather than null.
            IndicatorValidationSignOffStartDate = DateTime.TryParse(startDate, out outDate) ? startDate : string.Empty;

            bool outRefillValue;
            IndicatorValidationSignOffNotifyAtRefill = bool.TryParse(notifyAtRefill, out outRefillValue) ? outRefillValue : false;
        }

        #endregion

        #region Properties

        [DataMember]
        public MissingRxEntryValidationSignOff IndicatorValidationSignOffType { get; set; }

        /// <summary>
        /// Expects yyyy-MM-dd with a month from 01 to 12 and a day from 01 to 31, without checking
        /// the day against the month. RegularExpressionAttribute treats an empty string as valid.
        /// </summary>
        [DataMember]
        [RegularExpression("^\\d{4}-((0[1-9])|(1[012]))-((0[1-9]|[12]\\d)|3[01])$",
                            ErrorMessageResourceType = typeof(ConfigurationDataContractRes),
                            ErrorMessageResourceName = "DateValueNotValid")]
        [Display(ResourceType = typeof(ConfigurationDataContractRes), Name = "StartDate")]
        public string IndicatorValidationSignOffStartDate { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ConfigurationDataContractRes), Name = "NotifyAtRefill")]
        public bool IndicatorValidationSignOffNotifyAtRefill { get; set; }


        #endregion
    }

    public static class IndicatorValidationSignOffDataContractExtensions
    {
        /// <summary>
        /// Null in gives null out. The flag is formatted as "True" or "False", which bool.TryParse
        /// reads back, and an empty date produces two adjacent slashes.
        /// </summary>
        public static string ToDatabaseValue(this IndicatorValidationSignOffDataContract indicatorValidationSignOff)
        {
            if (indicatorValidationSignOff == null)
            {
                return null;
            }

            return string.Format("{0}/{1}/{2}", (int)indicatorValidationSignOff.IndicatorValidationSignOffType,
                                               indicatorValidationSignOff.IndicatorValidationSignOffStartDate,
                                               indicatorValidationSignOff.IndicatorValidationSignOffNotifyAtRefill);
        }

        public static string GetDisplayableValue(this IndicatorValidationSignOffDataContract indicatorValidationSignOff)
        {
            if (indicatorValidationSignOff == null)
            {
                return null;
            }

            return GetDisplayableValue(indicatorValidationSignOff.IndicatorValidationSignOffType, indicatorValidationSignOff.IndicatorValidationSignOffStartDate, indicatorValidationSignOff.IndicatorValidationSignOffNotifyAtRefill);
        }

        /// <summary>
        /// The culture, which defaults to CurrentUICulture, reaches only EnumHelper; the notify
        /// texts come from the resource class as it stands. With a date the result is "(date -
        /// notifyText) typeText", and without one it is "notifyText - typeText".
        /// </summary>
        public static string GetDisplayableValue(MissingRxEntryValidationSignOff? indicatorValidationSignOffType, string indicatorValidationSignOffStartDate, bool indicatorValidationSignOffNotifyAtRefill, CultureInfo cultureInfo = null)
        {
            if (!indicatorValidationSignOffType.HasValue)
            {
                return null;
            }

            CultureInfo currentCultureInfo = cultureInfo ?? System.Globalization.CultureInfo.CurrentUICulture;
            var notifyAtRefillMessageRes = indicatorValidationSignOffNotifyAtRefill ?
                                                IndicatorValidationSignOffDataContractRes.Notify :
                                                IndicatorValidationSignOffDataContractRes.NoNotification;

            if (!string.IsNullOrEmpty(indicatorValidationSignOffStartDate))
            {
                return string.Format("({0} - {1}) {2}", indicatorValidationSignOffStartDate,
                                                      notifyAtRefillMessageRes,
                                                      EnumHelper.GetLocalizedText(indicatorValidationSignOffType.Value, currentCultureInfo));
            }

            return string.Format("{0} - {1}", notifyAtRefillMessageRes, EnumHelper.GetLocalizedText(indicatorValidationSignOffType.Value, currentCultureInfo));
        }

        /// <summary>
        /// Returns false only when the start date parses and a creationDate later than MinValue
        /// falls on or after it. A start date with no time parses to midnight, so any time on that
        /// day already returns false.
        /// </summary>
        public static bool IsDateCorrectForService(this IndicatorValidationSignOffDataContract indicatorValidationSignOff, DateTime creationDate)
        {
            if (indicatorValidationSignOff == null)
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(indicatorValidationSignOff.IndicatorValidationSignOffStartDate))
            {
                return true;
            }

            DateTime startDate;

            if (DateTime.TryParse(indicatorValidationSignOff.IndicatorValidationSignOffStartDate, out startDate) && creationDate > DateTime.MinValue)
            {
                if (creationDate >= startDate)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
