using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.DIS;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Datacontract pour contenir les résultats des patients trouvés à partir de plusieurs critère de recherche en utilisant le "Patient Index"
    /// </summary>
    [DataContract] public class WorkflowPatientSearchResultDataContract
    {
        /// <summary>
        /// List des patients trouvés à partir d’un critère “INDEX” de recherche utilisé au DIS
        /// </summary>
        [DataMember] public DisQueryResponse<List<PatientDisSearchResultDataContract>> PatientSearchResult { set; get; }

        /// <summary>
        /// Liste des demographic patients trouvés à partir de différent critère de recherche “Demographique” de recherche utilisé au DIS
        /// </summary>
        [DataMember] public DisQueryResponse<PatientDisSearchResultDataContract> DemographicSearchResult { set; get; }
    }
}
