/*
 * Carries a delivery recipient's name, address and phone number as printable fields tagged with
 * PrintingMetaData, plus a patient contract and name format used to build one formatted full name.
 * Most fields are plain serialized strings passed to the template unchanged.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;

namespace Pharmacy.DataContract.Printing.Data
{
    [DataContract]
    public class PrintableDeliveryDataContract : PrintableDataContract
    {
        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.FirstName)]
        public string FirstName { get; set; }

        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.LastName)]
        public string LastName { get; set; }

        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.Address)]
        public string Address { get; set; }

        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.City)]
        public string City { get; set; }

        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.Province)]
        public string Province { get; set; }

        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.PostalCode)]
        public string PostalCode { get; set; }

        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.PhoneNumber)]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Must be set before FormattedPatientFullName is read, because that property calls
        /// FullName on it directly.
        /// </summary>
        [DataMember]
        public IPersonDataContract PatientDataContract { get; set; }

        [DataMember]
        public FullNameFormat FullNameFormat { get; set; }

        public PrintableDeliveryDataContract(CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo) : base(cultureInfo, timeZoneInfo)
        { }

        /// <summary>
        /// Delegates the name layout to FullName with the chosen FullNameFormat, so the same
        /// patient can print in different orders.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.FormattedPatientFullName)]
        public string FormattedPatientFullName => PatientDataContract.FullName(FullNameFormat);
    }
}
