/*
 * Query contract that locates a note by its module type and identifier, together with the patient
 * it belongs to; the start-consultation context contract derives from it unchanged.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Message.Workflow
{
    [DataContract]
    public class ConsultationNoteCompositeQuery
    {
        /// <summary>
        /// Note module type
        /// </summary>
        [DataMember]
        public ModuleType SourceType { get; set; }

        /// <summary>
        /// Note identifier
        /// </summary>
        [DataMember]
        public DataContractBase Identifier { get; set; }

        /// <summary>
        /// Patient reference, sent as a bare base identity contract.
        /// </summary>
        [DataMember]
        public DataContractBase PatientIdentifier { get; set; }
    }
}
