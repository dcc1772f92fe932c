/*
 * Pairs one compound identifier with a list of composition entries, sent together as a single
 * serializable message.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class AddPrescriptionCompoundCompositionDataContract
    {
        [DataMember]
        public long PrescriptionCompoundId { get; set; }
        /// <summary>
        /// No list is created by default, so this stays null until a caller assigns one.
        /// </summary>
        [DataMember]
        public List<PrescriptionCompoundCompositionDataContract> PrescriptionCompoundCompositions { get; set; }
    }
}
