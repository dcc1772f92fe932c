/*
 * Serializable vaccination booster with its ordinal, optional date, status and parent vaccination,
 * plus read-only display helpers computed on each read.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class VaccinationBoosterDataContract : DataContractBase
    {
        [DataMember]
        public OrdinalBooster OrdinalBooster { get; set; }
        [DataMember]
        public DateTime? BoosterDate { get; set; }
        [DataMember]
        public VaccineBoosterStatus BoosterStatus { get; set; }
        [DataMember]
        public VaccinationDataContract Vaccination { get; set; }

        /// <summary>
        /// These helpers carry no DataMember, so they are not serialized; the date is formatted
        /// with the current thread culture, so the same booster can read differently per culture.
        /// </summary>
        public string BoosterDateString => DateTimeFormatter.GetLocalizedDate(
            this.BoosterDate, CultureInfo.CurrentCulture);

        public string BoosterStatusString => EnumHelper<VaccineBoosterStatus>.GetLocalizedText(
            this.BoosterStatus);

        /// <summary>
        /// True only for Pending.
        /// </summary>
        public bool IsPending => this.BoosterStatus == VaccineBoosterStatus.Pending;
    }
}
