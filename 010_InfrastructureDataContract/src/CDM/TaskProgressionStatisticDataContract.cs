using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Données d'états des tâches de progression
    /// </summary>
    [DataContract]
    public class TaskProgressionStatisticDataContract : DataContractBase
    {
        /// <summary>
        /// État de la tâche
        /// </summary>
        [DataMember]
        public TaskProgressionStatus Status { get; set; }

        /// <summary>
        /// Nombre
        /// </summary>
        [DataMember]
        public int Count { get; set; }
    }
}
