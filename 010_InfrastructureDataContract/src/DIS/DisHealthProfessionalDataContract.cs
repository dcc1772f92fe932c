/*
 * Serializable description of a health professional: a unique id, license, first and last names, a
 * professional type and a license type that the code fixes.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.DIS
{
    #region Namespaces

    #endregion

    [DataContract]
    public class DisHealthProfessionalDataContract
    {
        #region Properties

        [DataMember]
        public Guid HealthProfessionalUniqueId { get; set; }

        [DataMember]
        public string License { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Read-only: the getter always returns LicenseType.DIS whatever the other fields hold, and
        /// there is no setter to change it.
        /// </summary>
        [DataMember]
        public LicenseType LicenseType
        {
            get { return LicenseType.DIS; }
        }

        [DataMember]
        public ProfessionalTypeDataContract ProfessionalType { get; set; }

        #endregion
    }
}
