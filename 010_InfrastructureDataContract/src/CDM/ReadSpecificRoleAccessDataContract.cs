using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{    
    /// <summary>
    /// Contrat de récupération d'un accčs specifique du rôle
    /// </summary>
    [DataContract]
    public class ReadSpecificRoleAccessDataContract
    {
        /// <summary>
        /// Login de l'utilisateur
        /// </summary>
        [DataMember]
        public string Login { get; set; }

        /// <summary>
        /// Code interne de l'utilisateur
        /// </summary>
        [DataMember]
        public Guid? UserUniqueId { get; set; } 

        /// <summary>
        /// Application pour laquelle on veut vérifier l'accčs 
        /// </summary>
        [DataMember]
        public RoleAccessApplication Application { get; set; }

        /// <summary>
        /// La liste des fonctinoalité ŗ vérifier.
        /// </summary>
        [DataMember]
        public short[] Features { get; set; }
    }
}
