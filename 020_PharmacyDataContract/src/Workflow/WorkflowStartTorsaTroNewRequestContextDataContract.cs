using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.TorsaTro;
using System.Xml.Serialization;
using System;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Context for starting a TorsaTro new-request workflow. RequestId identifies the incoming
    /// request, and the product fields are display text, not keys.
    /// </summary>
    [DataContract]
    public class WorkflowStartTorsaTroNewRequestContextDataContract : BaseRequest
    {
       
        [DataMember]
        public long RequestId { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public TorsaTroDeliveryDataContract Delivery { get; set; }

        /// <summary>
        /// A non-nullable DateTime; left unset it is DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime ReleaseDate { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string ProductStrength { get; set; }

        [DataMember]
        public string PrescriptionComments { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }
    }
}
