/*
 * Models one claim transaction attached to a dispense for XML export. It uses the same scheme as
 * the dispense classes: XmlIgnore backing properties ending in Internal are exposed through string
 * properties with empty setters. As a result, a null backing value leaves out its element, and
 * monetary amounts are written with two decimals in the invariant culture.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PharmacyTransactionXmlDataContract
    {
        [XmlIgnore]
        public int? SequenceInternal { get; set; }

        /// <summary>
        /// Same as ?.ToString(): null stays null and 4 becomes "4".
        /// </summary>
        public string Sequence
        {
            get
            {
                return SequenceInternal == null ? null : SequenceInternal.Value.ToString();
            }
            set { }
        }

        [XmlIgnore]
        public DateTime TransactionDateInternal { get; set; }

        /// <summary>
        /// Non-nullable, so the date is always written in yyyy-MM-dd form; an unset value still
        /// prints the default DateTime's date.
        /// </summary>
        public string TransactionDate
        {
            get
            {
                return TransactionDateInternal.ToString("yyyy-MM-dd");
            }
            set { }
        }
        public string TransactionType { get; set; }

        [XmlIgnore]
        public StandardThirdParty? ThirdPartyCodeInternal { get; set; }

        /// <summary>
        /// Writes the enum's int value rather than its name, or null to leave the element out.
        /// </summary>
        public string ThirdPartyCode
        {
            get
            {
                if (!ThirdPartyCodeInternal.HasValue)
                {
                    return null;
                }

                return ((int)ThirdPartyCodeInternal.Value).ToString();
            }
            set { }
        }
        public string BIN { get; set; }
        public string CarrierId { get; set; }
        public string GroupNumber { get; set; }
        public string ClientId { get; set; }
        public string Emission { get; set; }

        [XmlIgnore]
        public byte? ClaimSequenceInternal { get; set; }

        /// <summary>
        /// The byte backing limits the claim sequence to 0 through 255.
        /// </summary>
        public string ClaimSequence
        {
            get
            {
                return ClaimSequenceInternal?.ToString();
            }
            set { }
        }
        public string ServiceCode { get; set; }
        public string ServiceType { get; set; }
        public string Programs { get; set; }
        public string InterventionCodes { get; set; }
        public string ExceptionDrugCode { get; set; }

        [XmlIgnore]
        public decimal? CopayToCollectInternal { get; set; }

        /// <summary>
        /// F writes two invariant decimals, so 12.5 becomes "12.50" and 3.456 is rounded to "3.46";
        /// zero still prints as "0.00", and only null is left out.
        /// </summary>
        public string CopayToCollect
        {
            get
            {
                return CopayToCollectInternal?.ToString("F", System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            set { }
        }

        [XmlIgnore]
        public decimal? DeductibleToCollectInternal { get; set; }

        public string DeductibleToCollect
        {
            get
            {
                return DeductibleToCollectInternal?.ToString("F", System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            set { }
        }

        [XmlIgnore]
        public decimal? AmountClaimedInternal { get; set; }

        public string AmountClaimed
        {
            get
            {
                return AmountClaimedInternal?.ToString("F", System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            set { }
        }

        [XmlIgnore]
        public decimal? CoInsuranceToCollectInternal { get; set; }

        public string CoInsuranceToCollect
        {
            get
            {
                return CoInsuranceToCollectInternal?.ToString("F", System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            set { }
        }

        [XmlIgnore]
        public decimal? PlanPaysInternal { get; set; }

        /// <summary>
        /// PlanPays and PatientPays follow the same two-decimal rule, and each appears only when
        /// its backing value is set.
        /// </summary>
        public string PlanPays
        {
            get
            {
                return PlanPaysInternal?.ToString("F", System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            set { }
        }

        [XmlIgnore]
        public decimal? PatientPaysInternal { get; set; }

        public string PatientPays
        {
            get
            {
                return PatientPaysInternal?.ToString("F", System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            set { }
        }
        public string TransactionUser { get; set; }
        public string MessageCodes { get; set; }
    }
}
