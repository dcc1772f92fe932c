/*
 * Text fields for a TorsaTro request label, each tied by its PrintingMetaData attribute to its own
 * PrintingMetaDataItem value. The DataMember Order values fix the serialized sequence as Header,
 * Footer, Username, Password, PatientName, Url.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroLabelTextDataContract
    {
        /// <summary>
        /// Order values set the element order in serialized output; members that share an Order
        /// value fall back to alphabetical order.
        /// </summary>
        [DataMember(Order = 0)]
        [PrintingMetaData(PrintingMetaDataItem.TorsaTroRequestLabelHeader)]
        public string Header { get; set; }

        [DataMember(Order = 1)]
        [PrintingMetaData(PrintingMetaDataItem.TorsaTroRequestLabelFooter)]
        public string Footer { get; set; }

        [DataMember(Order = 2)]
        [PrintingMetaData(PrintingMetaDataItem.TorsaTroRequestLabelUsername)]
        public string Username { get; set; }

        [DataMember(Order = 3)]
        [PrintingMetaData(PrintingMetaDataItem.TorsaTroRequestLabelPassword)]
        public string Password { get; set; }

        [DataMember(Order = 4)]
        [PrintingMetaData(PrintingMetaDataItem.TorsaTroRequestLabelPatientName)]
        public string PatientName { get; set; }

        [DataMember(Order = 5)]
        [PrintingMetaData(PrintingMetaDataItem.TorsaTroRequestLabelUrl)]
        public string Url { get; set; }
    }
}
