/*
 * Patient-level DIS request that carries the external undo event to be processed.
 */
using System.Runtime.Serialization;

using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisUndoRequest : DisPatientRequestDataContract
    {
        [DataMember]
        public ExternalUndoEventDataContract ExternalUndoEvent { get; set; }
    }
}
