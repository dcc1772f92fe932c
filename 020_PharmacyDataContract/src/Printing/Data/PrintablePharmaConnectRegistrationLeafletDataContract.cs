/*
 * Wraps one registration leaflet record for printing. The constructor rejects a null record and
 * hands the culture and time zone to the PrintableDataContract base. The three tagged getters
 * return the registration code and the patient name text exactly as stored. The expiry date goes
 * through the base class's ToLongDateString helper.
 */
using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintablePharmaConnectRegistrationLeafletDataContract : PrintableDataContract
    {
        public PharmaConnectRegistrationLeafletDataContract PharmaConnectRegistrationLeafletDataContract { get; private set; }

        public PrintablePharmaConnectRegistrationLeafletDataContract(PharmaConnectRegistrationLeafletDataContract pharmaConnectRegistrationLeafletDataContract, System.Globalization.CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo) : base(cultureInfo, timeZoneInfo)
        {
            // Checking here lets every getter below dereference the record directly, since the
            // private setter keeps it from being replaced outside this class.
            if (pharmaConnectRegistrationLeafletDataContract == null)
            {
                throw new ArgumentNullException("pharmaConnectRegistrationLeafletDataContract");
            }
            PharmaConnectRegistrationLeafletDataContract = pharmaConnectRegistrationLeafletDataContract;
        }


        [PrintingMetaData(PrintingMetaDataItem.PharmaConnectRegistrationLeaflet_BRegistrationCode)]
        public string RegistrationCode
        {
            get
            {
                return PharmaConnectRegistrationLeafletDataContract.RegistrationCode;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PharmaConnectRegistrationLeaflet_BExpiryDate)]
        public string ExpiryDate
        {
            // The date is formatted by the inherited ToLongDateString, so culture and time zone
            // handling follow the base class rather than any logic in this file.
            get { return ToLongDateString(PharmaConnectRegistrationLeafletDataContract.ExpiryDate, true); }
        }

        [PrintingMetaData(PrintingMetaDataItem.PharmaConnectRegistrationLeaflet_BPatientNameWithDependentName)]
        public string PatientNameWithDependentName
        {
            get { return PharmaConnectRegistrationLeafletDataContract.PatientNameWithDependentName; }
        }
    }
}
