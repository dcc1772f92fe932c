/*
 * Returns the outcome of a DUR check as serializable data: the most severe alert level, a message,
 * the result for each prescription, and a flag plus text for a communication failure.
 * HasCommunicationError and CommunicationErrorMessage are separate members, and nothing here keeps
 * them in step.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.DUR
{
    [DataContract]
    public class DURAlertsInfoContract : DataContractBase
    {
        [DataMember]
        public VigilanceBlockingAlertLevel MostSevereAlertLevel { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public System.Collections.Generic.List<PrescriptionServiceDurResultDataContract> DurResults { get; set; }

        [DataMember]
        public bool HasCommunicationError { get; set; }

        [DataMember]
        public StringDataContract CommunicationErrorMessage { get; set; }
    }
}
