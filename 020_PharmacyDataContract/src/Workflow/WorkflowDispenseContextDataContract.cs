using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Class used to perform a workflow for a specific dispense
    /// </summary>
    [DataContract]
    public class WorkflowDispenseContextDataContract : BaseRequest, IDataContract
    {
        /// <summary>
        /// UniqueID of the prescription this dispense belongs to
        /// </summary>
        [DataMember]
        public Guid PrescriptionUniqueId { get; set; }
        /// <summary>
        /// RxNumber in it's visible format
        /// </summary>
        [DataMember]
        public RxNumber RxNumber { get; set; }

        /// <summary>
        /// UniqueID of the dispense that is going to be work on
        /// </summary>
        [DataMember]
        public Guid DispenseUniqueId { get; set; }

        /// <summary>
        /// TxNumber in it's visible format
        /// </summary>
        [DataMember]
        public TxNumber TxNumber { get; set; }
    }
}
