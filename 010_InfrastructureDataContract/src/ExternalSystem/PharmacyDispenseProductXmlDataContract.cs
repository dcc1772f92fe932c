/*
 * Models one product line of a dispense for XML export. Each typed value sits in an XmlIgnore
 * property ending in Internal and reaches XmlSerializer through a string property whose getter
 * formats it. The empty setters are there because XmlSerializer only writes public read-write
 * properties, so anything assigned to them, including during deserialization, is discarded. A null
 * backing value gives a null string, which XmlSerializer leaves out of the output.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PharmacyDispenseProductXmlDataContract
    {
        public Guid? ProductPackUniqueId { get; set; }
        public string DrugIdentifier { get; set; }
        public string DrugName { get; set; }
        public string DrugStrength { get; set; }
        public string DrugForm { get; set; }
        public string ClinicalServiceType { get; set; }
        public string ClinicalServiceSubType { get; set; }
        public string ManufacturerCode { get; set; }

        [XmlIgnore]
        public StandardLegalStatus? LegalStatusCodeInternal { get; set; }

        /// <summary>
        /// Writes the enum's numeric value rather than its name, so a member whose value is 2
        /// becomes "2".
        /// </summary>
        public string LegalStatus
        {
            get
            {
                if (!LegalStatusCodeInternal.HasValue)
                {
                    return null;
                }

                return ((short)LegalStatusCodeInternal.Value).ToString();
            }
            set { }
        }

        [XmlIgnore]
        public StandardSchedule? ScheduleInternal { get; set; }

        /// <summary>
        /// Cast to int rather than to short as LegalStatus is; either way the number is written.
        /// </summary>
        public string Schedule
        {
            get
            {
                if (!ScheduleInternal.HasValue)
                {
                    return null;
                }

                return ((int)ScheduleInternal.Value).ToString();
            }
            set { }
        }

        [XmlIgnore]
        public decimal? PackQuantityInternal { get; set; }

        /// <summary>
        /// F writes two decimals with a period, so 3 becomes "3.00" and 2.5 becomes "2.50";
        /// QtyPrepared and TotalCost follow the same rule.
        /// </summary>
        public string PackQuantity
        {
            get
            {
                return PackQuantityInternal?.ToString("F", System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            set { }
        }
        public string UPC { get; set; }

        [XmlIgnore]
        public short? SupplierCodeInternal { get; set; }

        public string Supplier
        {
            get
            {
                return SupplierCodeInternal?.ToString();
            }
            set { }
        }

        public string AcquisitionCode { get; set; }

        [XmlIgnore]
        public decimal? UnitAACInternal { get; set; }

        /// <summary>
        /// With no format specifier the decimal keeps its stored scale, so 1.2340m prints as
        /// "1.2340" and 5m as "5", unlike the two-decimal quantities.
        /// </summary>
        public string UnitAAC
        {
            get
            {
                return UnitAACInternal?.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            set { }
        }

        [XmlIgnore]
        public decimal? QtyPreparedInternal { get; set; }

        public string QtyPrepared
        {
            get
            {
                return QtyPreparedInternal?.ToString("F", System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            set { }
        }

        [XmlIgnore]
        public decimal? SellingUnitCostInternal { get; set; }

        /// <summary>
        /// Same unformatted invariant output as UnitAAC, so the decimal places depend on the stored
        /// value.
        /// </summary>
        public string SellingUnitCost
        {
            get
            {
                return SellingUnitCostInternal?.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            set { }
        }

        [XmlIgnore]
        public decimal? TotalCostInternal { get; set; }

        public string TotalCost
        {
            get
            {
                return TotalCostInternal?.ToString("F", System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            set { }
        }
    }
}
