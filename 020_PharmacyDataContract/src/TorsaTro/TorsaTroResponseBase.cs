using System.Runtime.Serialization;
using Infrastructure.Common.Exception;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    /// <summary>
    /// Datacontract de base pour les réponses des tâches entre Pharmacie / TorsaTro
    /// </summary>
    [DataContract]
    public class TorsaTroResponseBase
    {
        /// <summary>
        /// Gets or sets the erreur.
        /// </summary>
        /// <value>The erreur.</value>
        [DataMember]
        public TorsaTroJalsavanException Exception {get;set;}
    }

    /// <summary>
    /// Generic form that adds a typed payload to the shared Exception member. A response with
    /// Exception set should not be read as carrying a valid Response.
    /// </summary>
    [DataContract]
    public class TorsaTroResponseBase<T> : TorsaTroResponseBase
    {
        /// <summary>
        /// Gets or sets the response.
        /// </summary>
        /// <value>The response.</value>
        [DataMember]
        public T Response { get; set; }
    }
}
