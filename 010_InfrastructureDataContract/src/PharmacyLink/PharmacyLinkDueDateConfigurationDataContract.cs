/*
 * Holds a due date setting and turns it into display text or checks its time string.
 * GetDisplayableValue gives the DontPromiseDueDate text when that flag is set, otherwise picks a
 * localized format by Type and fills it with RelativeMinutes, AbsoluteDaysOffset or AbsoluteTime.
 * ValidateAbsoluteTimeValue accepts an empty time or a 4- or 5-character string TimeSpan.TryParse
 * can read.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Newtonsoft.Json;
using PharmacyLinkDueDateConfigurationDataContractRes = Infrastructure.DataContract.Resources.PharmacyLink.PharmacyLinkDueDateConfigurationDataContract;

namespace Infrastructure.DataContract.PharmacyLink
{
    public static class PharmacyLinkDueDateConfigurationDataContractExtensions
    {
        /// <summary>
        /// Null input returns null rather than throwing; a Type outside the three handled cases
        /// leaves the switch and reaches the NotImplementedException.
        /// </summary>
        public static string GetDisplayableValue(this PharmacyLinkDueDateConfigurationDataContract pharmacyLinkDueDateConfiguration)
        {
            if (pharmacyLinkDueDateConfiguration == null)
            {
                return null;
            }
            // The flag wins over Type: when set, Type, minutes and time are all ignored.
            if (pharmacyLinkDueDateConfiguration.DontPromiseDueDate)
            {
                return PharmacyLinkDueDateConfigurationDataContractRes.DontPromiseDueDate;
            }
            switch (pharmacyLinkDueDateConfiguration.Type)
            {
                case PharmacyLinkDueDateType.TheSameDay:
                    // Only TheSameDay uses RelativeMinutes, passed as the sole format argument.
                    return string.Format(PharmacyLinkDueDateConfigurationDataContractRes.SameDayPickup, pharmacyLinkDueDateConfiguration.RelativeMinutes);
                case PharmacyLinkDueDateType.TheNextDay:
                    // Null, empty or whitespace AbsoluteTime selects the no-time text; otherwise
                    // the untrimmed time is the format argument.
                    if (string.IsNullOrWhiteSpace(pharmacyLinkDueDateConfiguration.AbsoluteTime))
                    {
                        return string.Format(PharmacyLinkDueDateConfigurationDataContractRes.FollowingDayNoTimePickup);
                    }
                    return string.Format(PharmacyLinkDueDateConfigurationDataContractRes.FollowingDayPickup, pharmacyLinkDueDateConfiguration.AbsoluteTime);
                case PharmacyLinkDueDateType.CustomPickupTime:
                    // Same missing-time rule; the days offset is argument 0 in both texts and the
                    // time, when present, argument 1.
                    if (string.IsNullOrWhiteSpace(pharmacyLinkDueDateConfiguration.AbsoluteTime))
                    {
                        return string.Format(PharmacyLinkDueDateConfigurationDataContractRes.CustomPickupDateNoTime, pharmacyLinkDueDateConfiguration.AbsoluteDaysOffset);
                    }
                    return string.Format(PharmacyLinkDueDateConfigurationDataContractRes.CustomPickupDateTime, pharmacyLinkDueDateConfiguration.AbsoluteDaysOffset, pharmacyLinkDueDateConfiguration.AbsoluteTime);
            }
            throw new NotImplementedException("PharmacyLinkDueDateConfigurationDataContract.GetDisplayableValue");
        }

        /// <summary>
        /// Returns false only for a null configuration or a non-empty time failing the shape check;
        /// null or empty AbsoluteTime passes, but whitespace-only fails because it trims to length
        /// 0.
        /// </summary>
        public static bool ValidateAbsoluteTimeValue(this PharmacyLinkDueDateConfigurationDataContract pharmacyLinkDueDateConfiguration)
        {
            if (pharmacyLinkDueDateConfiguration == null)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(pharmacyLinkDueDateConfiguration.AbsoluteTime))
            {
                var s = pharmacyLinkDueDateConfiguration.AbsoluteTime.Trim();
                // Trimmed length must be 4 or 5, e.g. "9:30" or "09:30", which TimeSpan.TryParse
                // reads as hours and minutes; "930" fails the length check and "99:99" fails
                // parsing.
                if (s.Length == 4 || s.Length == 5)
                {
                    TimeSpan result;
                    if (!TimeSpan.TryParse(s, out result))
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            return true;
        }
    }

    [DataContract]
    public class PharmacyLinkDueDateConfigurationDataContract
    {
        [DataMember]
        [JsonProperty("dontPromiseDueDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [Display(ResourceType = typeof(PharmacyLinkDueDateConfigurationDataContractRes), Name = "DontPromiseDueDate")]
        public bool DontPromiseDueDate { get; set; }

        [DataMember]
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [Display(ResourceType = typeof(PharmacyLinkDueDateConfigurationDataContractRes), Name = "Type")]
        public PharmacyLinkDueDateType Type { get; set; }

        [DataMember]
        [JsonProperty("relativeMinutes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [Display(ResourceType = typeof(PharmacyLinkDueDateConfigurationDataContractRes), Name = "RelativeMinutes")]
        public int RelativeMinutes { get; set; }

        /// <summary>
        /// An int always has a value, so Required here never fails, even for 0.
        /// </summary>
        [DataMember]
        [JsonProperty("absoluteDaysOffset", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [Display(ResourceType = typeof(PharmacyLinkDueDateConfigurationDataContractRes), Name = "AbsoluteDaysOffset")]
        [Required(ErrorMessageResourceType = typeof(PharmacyLinkDueDateConfigurationDataContractRes), ErrorMessageResourceName = "AbsoluteDaysRequired")]
        public int AbsoluteDaysOffset { get; set; }

        /// <summary>
        /// Free text; ValidateAbsoluteTimeValue checks its shape and GetDisplayableValue shows it
        /// unchanged.
        /// </summary>
        [DataMember]
        [JsonProperty("absoluteTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [Display(ResourceType = typeof(PharmacyLinkDueDateConfigurationDataContractRes), Name = "AbsoluteTime")]
        public string AbsoluteTime { get; set; }
    }
}
