using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Common
{
    /// <summary>
    /// Représente un contrat de version simplifié de la classe UserIdentifier.
    /// </summary>
    [DataContract]
    public class UserIdentifierDataContract : DataContractBase, ICloneable
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit le nom d'usager du poste de travail.
        /// </summary>                
        [DataMember]
        public string UserName { get; set; }

        #endregion Properties

        #region Virtual Methods

        /// <summary>
        /// Crée une copie de l'objet.
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // A subclass must override Clone, or its own members are lost and the copy has the
            // base type.
            return new UserIdentifierDataContract { Id = Id, UniqueId = UniqueId, UserName = UserName };
        }

        #endregion Virtual Methods
    }

    /// <summary>
    /// Représente un contrat de version simplifié de la classe UserIdentifier pour les signOff.
    /// </summary>
    public class UserIdentifierForSignOffDataContract : UserIdentifierDataContract
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit le nom et le prénom de l'utilisateur
        /// </summary>                
        [DataMember]
        public string FullName { get; set; }

        /// <summary>
        /// Obtient ou définit le nom et le prénom du pharmacien responsable / supérieur
        /// </summary>                
        [DataMember]
        public string ResponsibleFullName { get; set; }

        /// <summary>
        /// Obtient ou définit l'uid du pharmacien responsable / supérieur
        /// </summary>                
        [DataMember]
        public System.Guid ResponsiblePharmacistId { get; set; }

        /// <summary>
        /// Obtient l'uid du professionnel de la santé
        /// </summary>                
        [DataMember]
        public System.Guid HealthProfessionalId { get; set; }

        #endregion Properties

        #region Virtual Methods

        /// <summary>
        /// Crée une copie de l'objet.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Every member must be listed here. A member left out comes back as null or Guid.Empty
            // in the copy.
            return new UserIdentifierForSignOffDataContract
                   {
                       Id = Id,                       
                       UniqueId = UniqueId,
                       UserName = UserName,
                       HealthProfessionalId = HealthProfessionalId,
                       ResponsiblePharmacistId = ResponsiblePharmacistId,
                       FullName = FullName,
                       ResponsibleFullName = ResponsibleFullName,
                   };
        }

        #endregion Virtual Methods

        #region Methods

        /// <summary>
        /// Returns null for a null context rather than throwing. Id is not set from the context, so
        /// it keeps its default value.
        /// </summary>
        public static UserIdentifierForSignOffDataContract FromIUserContext(Infrastructure.DataContract.IUserContext userContext)
        {
            if (userContext == null)
                return null;            

            return new UserIdentifierForSignOffDataContract
            {
                UniqueId = userContext.UserUid,
                UserName = userContext.UserName,
                HealthProfessionalId = userContext.HealthProfessionalUid,
                ResponsiblePharmacistId = userContext.ResponsibleUserUniqueId,
                FullName = userContext.FullName,
                ResponsibleFullName = userContext.ResponsibleUserFullName,
            };
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// True only when both the responsible id and the health professional id are non-empty
        /// Guids. This property does not compare the two ids with each other.
        /// </summary>
        public bool ActiveUserIsResponsible
        {
            get{ return ResponsiblePharmacistId != System.Guid.Empty && HealthProfessionalId != System.Guid.Empty; }
        }

        #endregion Properties
    }
}
