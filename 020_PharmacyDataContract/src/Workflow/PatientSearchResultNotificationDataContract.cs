using Infrastructure.DataContract.DIS;
using Pharmacy.DataContract.DIS;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Datacontract pour la notification du résultat d'une recherche de patient 
    /// </summary>
    [DataContract]
    public class PatientSearchResultNotificationDataContract
    {
        /// <summary>
        /// User qui a fait la demande
        /// </summary>
        [DataMember] public Guid RequestingUser { set; get; }

        /// <summary>
        /// Resultat de la recherche
        /// </summary>
        [DataMember] public DisQueryResponse<List<PatientDisSearchResultDataContract>> SearchResult { set; get; }
    }
}
