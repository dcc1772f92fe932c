/*
 * Claim builder that adds a compound composition; the prescription service claim builder holds a
 * list of these as CompoundCompositions.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Ressource;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Claim
{
    [DataContract]
    public class PrescriptionCompoundClaimBuilderDataContract : BaseClaimBuilderDataContract
    {
        [DataMember]
        public PrescriptionCompoundCompositionDataContract Composition { get; set; }
    }
}
