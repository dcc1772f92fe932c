/*
 * Models one dispense record for XML export, with its products and claim transactions as nested
 * lists. As in the product class, typed values sit in XmlIgnore properties ending in Internal and
 * are exposed through string properties with empty setters, which XmlSerializer writes but never
 * reads back. The getters set the output formats: invariant amounts, yyyy-MM-dd dates, spaced
 * postal codes, a shortened prescriber id and numeric enum codes. Properties backed by
 * non-nullable types always produce an element, while nullable ones return null and drop out of
 * the XML.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PharmacyDispenseXmlDataContract
    {
        public string AccreditationNumber { get; set; }
        public int TenantId { get; set; }
        public string SoftwareId { get; set; }
        public string Version { get; set; }

        [XmlIgnore]
        public DateTime TimestampInternal { get; set; }

        /// <summary>
        /// The format adds a literal Z but converts nothing, so the backing value must already be
        /// UTC for that suffix to be correct; milliseconds always take three digits, so a whole
        /// second ends in .000Z.
        /// </summary>
        public string Timestamp
        {
            get
            {
                return TimestampInternal.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'");
            }
            set { }
        }

        [XmlIgnore]
        public string StorePostalCodeInternal { get; set; }

        /// <summary>
        /// Null or empty gives null; otherwise spaces are removed and a six-character result is
        /// split three and three, so "AB1 2C3" and "AB12C3" both become "AB1 2C3". Other lengths
        /// come back with spaces removed, and the case is left unchanged.
        /// </summary>
        public string StorePostalCode
        {
            get
            {
                if (string.IsNullOrEmpty(StorePostalCodeInternal))
                {
                    return null;
                }

                var result = StorePostalCodeInternal.Replace(" ", "");

                if (result.Length == 6)
                {
                    return string.Format("{0} {1}", result.Substring(0, 3), result.Substring(3, 3));
                }

                return result;
            }
            set { }
        }
        public long RxNumber { get; set; }

        [XmlIgnore]
        public long? RxNumberOriginalInternal { get; set; }

        /// <summary>
        /// Invariant digits, or null so the element is left out.
        /// </summary>
        public string RxNumberOriginal
        {
            get
            {
                return RxNumberOriginalInternal?.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            set { }
        }
        public long DispenseTxNumber { get; set; }
        public bool IsRefill { get; set; }
        public string PharmacistLicense { get; set; }

        [XmlIgnore]
        public Guid? PharmacistUniqueIdInternal { get; set; }

        /// <summary>
        /// Guid.ToString with no format gives the lowercase hyphenated form.
        /// </summary>
        public string PharmacistUniqueId
        {
            get { return PharmacistUniqueIdInternal?.ToString(); }
            set { }
        }

        [XmlIgnore]
        public DateTime? DispenseDateInternal { get; set; }

        /// <summary>
        /// Keeps only the date in yyyy-MM-dd; the time of day is dropped.
        /// </summary>
        public string DispenseDate
        {
            get
            {
                return DispenseDateInternal?.ToString("yyyy-MM-dd");
            }
            set { }
        }

        [XmlIgnore]
        public PrescriptionAttribute AttributeInternal { get; set; }

        /// <summary>
        /// Backed by a non-nullable enum, so this element is always written as a number, and an
        /// unset attribute gives "0".
        /// </summary>
        public string Attribute
        {
            get
            {
                return ((short)AttributeInternal).ToString();
            }
            set { }
        }
        public int DispenseSequence { get; set; }
        public bool IsCompound { get; set; }
        public string CompoundName { get; set; }

        /// <summary>
        /// Each product becomes a Product element inside a Products wrapper; a null list leaves the
        /// wrapper out.
        /// </summary>
        [XmlArrayItem("Product")]
        public List<PharmacyDispenseProductXmlDataContract> Products { get; set; }

        public bool PRN { get; set; }
        public string Sig { get; set; }

        [XmlIgnore]
        public DateTime? StopDateInternal { get; set; }

        public string StopDate
        {
            get
            {
                return StopDateInternal?.ToString("yyyy-MM-dd");
            }
            set { }
        }

        [XmlIgnore]
        public DateTime? RxExpiryDateInternal { get; set; }

        public string RxExpiryDate
        {
            get
            {
                return RxExpiryDateInternal?.ToString("yyyy-MM-dd");
            }
            set { }
        }

        [XmlIgnore]
        public Guid? PrescriberUniqueIdInternal { get; set; }

        public string PrescriberUniqueId
        {
            get { return PrescriberUniqueIdInternal?.ToString(); }
            set { }
        }

        [XmlIgnore]
        public StandardProfessionalType? PrescriberProfessionalTypeInternal { get; set; }

        public string PrescriberProfessionalType
        {
            get
            {
                if (!PrescriberProfessionalTypeInternal.HasValue)
                {
                    return null;
                }

                // Convert.ToInt16 on the enum gives its numeric value and throws OverflowException
                // when that value does not fit in a short.
                return Convert.ToInt16(PrescriberProfessionalTypeInternal.Value).ToString();
            }
            set { }
        }

        [XmlIgnore]
        public string PrescriberIdInternal { get; set; }

        /// <summary>
        /// Empty gives null; ids longer than six characters keep only the first six, so a
        /// seven-character id loses its last character, and shorter ids pass through unchanged.
        /// </summary>
        public string PrescriberId
        {
            get
            {
                if (string.IsNullOrEmpty(PrescriberIdInternal))
                {
                    return null;
                }

                if (PrescriberIdInternal.Length > 6)
                {
                    return PrescriberIdInternal.Substring(0, 6);
                }

                return PrescriberIdInternal;
            }
            set { }
        }
        public string PrescriberLastName { get; set; }
        public string PrescriberFirstName { get; set; }

        [XmlIgnore]
        public string PrescriberPostalCodeInternal { get; set; }

        /// <summary>
        /// Same rules as StorePostalCode: spaces removed, six characters split three and three, and
        /// no change of case.
        /// </summary>
        public string PrescriberPostalCode
        {
            get
            {
                if (string.IsNullOrEmpty(PrescriberPostalCodeInternal))
                {
                    return null;
                }

                var result = PrescriberPostalCodeInternal.Replace(" ", "");

                if (result.Length == 6)
                {
                    return string.Format("{0} {1}", result.Substring(0, 3), result.Substring(3, 3));
                }

                return result;
            }
            set { }
        }

        public string PrescriberTelephone { get; set; }

        [XmlIgnore]
        public short? DispensingOptionInternal { get; set; }

        public string DispensingOption
        {
            get
            {
                return DispensingOptionInternal?.ToString();
            }
            set { }
        }

        [XmlIgnore]
        public StandardDispensingOption? CompliancePackTypeInternal { get; set; }

        /// <summary>
        /// The enum is written as its int value, while DispensingOption above holds a raw short
        /// rather than an enum.
        /// </summary>
        public string CompliancePackType
        {
            get
            {
                if (!CompliancePackTypeInternal.HasValue)
                {
                    return null;
                }

                return ((int)CompliancePackTypeInternal.Value).ToString();
            }
            set { }
        }

        [XmlIgnore]
        public bool? WeeklyDispensingInternal { get; set; }

        public string WeeklyDispensing
        {
            get
            {
                // bool.ToString gives True or False, which is lowercased to the true and false
                // spelling of XML booleans.
                return WeeklyDispensingInternal?.ToString().ToLower();
            }
            set { }
        }

        [XmlIgnore]
        public decimal? PrescribedQuantityInternal { get; set; }

        public string PrescribedQuantity
        {
            get
            {
                // F writes two decimals with a period, so 30 becomes "30.00" and 7.5 becomes
                // "7.50"; the dispensed and total-issued quantities below follow the same rule.
                return PrescribedQuantityInternal?.ToString("F", System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            set { }
        }

        public string ProductSelectionIndicator { get; set; }

        [XmlIgnore]
        public decimal? DispensedQuantityInternal { get; set; }

        public string DispensedQuantity
        {
            get
            {
                return DispensedQuantityInternal?.ToString("F", System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            set { }
        }

        [XmlIgnore]
        public decimal? QtyTotalIssuedInternal { get; set; }
        

        public string QtyTotalIssued
        {
            get
            {
                return QtyTotalIssuedInternal?.ToString("F", System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            set { }
        }

        [XmlIgnore]
        public short? DaysSupplyInternal { get; set; }

        public string DaysSupply
        {
            get
            {
                return DaysSupplyInternal?.ToString();
            }
            set { }
        }

        [XmlIgnore]
        public int? NumberOfRefillsInternal { get; set; }

        public string NumberOfRefills
        {
            get
            {
                // A missing refill count is written as "99" rather than left out, so this element
                // is always present; a count of 3 gives "3".
                return (NumberOfRefillsInternal == null) ? "99" : NumberOfRefillsInternal.Value.ToString();
            }
            set { }
        }

        public string PriceCode { get; set; }
        public string FeeCode { get; set; }

        [XmlIgnore]
        public decimal SellingUnitCostInternal { get; set; }

        /// <summary>
        /// A plain {0} keeps the decimal's stored scale, so 1.5m prints as "1.5" and 1.500m as
        /// "1.500", whereas the {0:F} fees below always show two places.
        /// </summary>
        public string SellingUnitCost
        {
            get
            {
                return string.Format(
                    System.Globalization.NumberFormatInfo.InvariantInfo,
                    "{0}",
                    SellingUnitCostInternal
                );
            }
            set { }
        }

        [XmlIgnore]
        public decimal ProfessionalFeeInternal { get; set; }

        /// <summary>
        /// Non-nullable, like the two fees after it and TotalPrice, so the element is always
        /// written and zero prints as "0.00".
        /// </summary>
        public string ProfessionalFee
        {
            get
            {
                return string.Format(
                    System.Globalization.NumberFormatInfo.InvariantInfo,
                    "{0:F}",
                    ProfessionalFeeInternal
                );
            }
            set { }
        }

        [XmlIgnore]
        public decimal FeeUpchargeInternal { get; set; }

        public string FeeUpcharge
        {
            get
            {
                return string.Format(
                    System.Globalization.NumberFormatInfo.InvariantInfo,
                    "{0:F}",
                    FeeUpchargeInternal
                );
            }
            set { }
        }

        [XmlIgnore]
        public decimal FeeMarkupInternal { get; set; }

        public string FeeMarkup
        {
            get
            {
                return string.Format(
                    System.Globalization.NumberFormatInfo.InvariantInfo,
                    "{0:F}",
                    FeeMarkupInternal
                );
            }
            set { }
        }
        /// <summary>
        /// Written by XmlSerializer directly as a decimal, with no Internal wrapper and no
        /// two-decimal formatting.
        /// </summary>
        public decimal UnitAAC { get; set; }

        [XmlIgnore]
        public decimal TotalPriceInternal { get; set; }

        public string TotalPrice
        {
            get
            {
                return string.Format(
                    System.Globalization.NumberFormatInfo.InvariantInfo,
                    "{0:F}",
                    TotalPriceInternal
                );
            }
            set { }
        }

        public string PatientGender { get; set; }

        [XmlIgnore]
        public string PatientPostalCodeInternal { get; set; }

        public string PatientPostalCode
        {
            get
            {
                if (string.IsNullOrEmpty(PatientPostalCodeInternal))
                {
                    return null;
                }

                // Unlike the store and prescriber codes, this one is uppercased and also handles
                // five characters, split three then two, so "ab1 2c" becomes "AB1 2C"; six
                // characters split three and three.
                var result = PatientPostalCodeInternal.Replace(" ", "").ToUpper();

                if (result.Length == 6)
                {
                    return string.Format("{0} {1}", result.Substring(0, 3), result.Substring(3, 3));
                }

                if (result.Length == 5)
                {
                    return string.Format("{0} {1}", result.Substring(0, 3), result.Substring(3, 2));
                }

                return result;
            }
            set { }
        }

        [XmlIgnore]
        public long? PatientIdInternal { get; set; }

        public string PatientId
        {
            get
            {
                return PatientIdInternal?.ToString();
            }
            set { }
        }

        public string PatientIdentifier { get; set; }
        public string DataCollectorPatientKey { get; set; }

        [XmlIgnore]
        public string PatientDateOfBirthInternal { get; set; }

        public string PatientDateOfBirth
        {
            get
            {
                // Empty text becomes null so the element is dropped; any other text passes through
                // as given, with no date parsing or reformatting.
                if (string.IsNullOrEmpty(PatientDateOfBirthInternal))
                {
                    return null;
                }
                else
                {
                    return PatientDateOfBirthInternal;
                }
            }
            set { }
        }
        public string GroupNumber { get; set; }
        public string GroupType { get; set; }

        [XmlIgnore]
        public string GroupPostalCodeInternal { get; set; }

        public string GroupPostalCode
        {
            get
            {
                if (string.IsNullOrEmpty(GroupPostalCodeInternal))
                {
                    return null;
                }

                // Same rules as PatientPostalCode: uppercased, then split three and three for six
                // characters or three and two for five.
                var result = GroupPostalCodeInternal.Replace(" ", "").ToUpper();

                if (result.Length == 6)
                {
                    return string.Format("{0} {1}", result.Substring(0, 3), result.Substring(3, 3));
                }

                if (result.Length == 5)
                {
                    return string.Format("{0} {1}", result.Substring(0, 3), result.Substring(3, 2));
                }

                return result;
            }
            set { }
        }

        /// <summary>
        /// Each claim transaction becomes a Transaction element inside a Transactions wrapper.
        /// </summary>
        [XmlArrayItem("Transaction")]
        public List<PharmacyTransactionXmlDataContract> Transactions { get; set; }

        public string PillCounter { get; set; }
        public bool ServicesProfessional { get; set; }
        public string PillBox { get; set; }
        public string ClinicalServiceId { get; set; }
    }
}
