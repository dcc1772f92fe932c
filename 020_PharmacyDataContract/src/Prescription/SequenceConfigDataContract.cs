using System.Runtime.Serialization;
using Infrastructure.DataContract;
namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// SequenceConfigDataContract est le data contract interne au services des séquences utilisées pour la génération du numéro de prescription
    /// </summary>
    [DataContract]
    public class SequenceConfigDataContract : DataContractBase
    {
        /// <summary>
        /// Est le numéro de la dernière séquence ayant été attribué
        /// </summary>
        [DataMember]
        public long SequenceId { get; set; }

        /// <summary>
        /// Specifie le type de config pour le générateur de numérotation ( # avec préfixe, chiffre seulement, # 8 chiffres?)
        /// </summary>
        [DataMember]
        public short ConfigType { get; set; }

        /// <summary>
        /// Contient le préfixe de numérotation.
        /// </summary>
        [DataMember]
        public string NumberPrefix { get; set; }

        /// <summary>
        /// Le dernier numéro généré par le service
        /// </summary>
        [DataMember]
        public long LastServedNumber { get; set; }
    }
}
