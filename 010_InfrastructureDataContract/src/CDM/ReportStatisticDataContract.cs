using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    ///  Contract de données pour les statistiques d'état de génération d'un rapport de tâches
    /// </summary>
    [DataContract]
    public class ReportStatisticDataContract : DataContractBase
    {
        /// <summary>
        ///  Section associée à cette instance de <see cref="ReportStatisticDataContract"/>
        /// </summary>
        [DataMember]
        public TaskProgressionReportSection Section { get; set; }

        /// <summary>
        /// Nombre d'éléments qu'on retrouve dans cette section du rapport
        /// </summary>
        [DataMember]
        public int Count { get; set; }
    }
}
