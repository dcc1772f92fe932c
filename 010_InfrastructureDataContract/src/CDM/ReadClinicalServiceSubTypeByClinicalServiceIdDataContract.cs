/*
 * Request contract carrying a clinical service id, an optional date and a LoadClaims flag, with no
 * base class and no validation rules.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadClinicalServiceSubTypeByClinicalServiceIdDataContract
    {
        #region Properties
        [DataMember]
        public string ClinicalServiceId { get; set; }

        [DataMember]
        public DateTime? ClinicalServiceDate { get; set; }

        [DataMember]
        public bool LoadClaims { get; set; }

        #endregion
    }
}
