/*
 * Extends a patient request with the clinical problem itself and two codesets, one named for
 * clinical problems and one for person relations. All three are sent as data members beside the
 * inherited patient request fields.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// Contract for a add/remove/query patient clinical problem.
    /// </summary>
    [DataContract]
    public class DisClinicalProblemRequestDataContract : DisPatientRequestDataContract
    {
        [DataMember]
        public ClinicalProblemsDataContract ClinicalProblem { get; set; }

        [DataMember]
        public CodesetDataContract ClinicalProblemCodeset { get; set; }

        [DataMember]
        public CodesetDataContract PersonRelationCodeset { get; set; }
    }
}
