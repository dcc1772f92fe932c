/*
 * Generic request over a base identity contract, with an added flag asking to also start the
 * consultation patient workflow.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;

namespace Pharmacy.DataContract.Message.Patient
{
    [DataContract]
    public class ReadFullProfileRequest : Request<DataContractBase>
    {
        [DataMember]
        public bool StartConsultationPatientWorkflow { get; set; }
    }
}
