/*
 * Location summary search criteria: a name, a RamqNo value and an establishment-type codeset, on
 * top of the DisRequestDataContract fields.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Message;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// Contract for location summary request
    /// </summary>
    public class DisServiceLocationSummaryRequestDataContract : DisRequestDataContract
    {        
        public string Name { get; set; }

        public string RamqNo { get; set; }

        public CodesetDataContract EstablishmentTypeCodeset { get; set; }
    }
}
