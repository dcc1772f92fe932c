using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.ProfessionalService.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Clinical serivce type datacontract
    /// </summary>
    [DataContract]
    public class ClinicalServiceTypeDataContract:CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Gets or sets description in multiple languages
        /// </summary>
        [DataMember]
        public StringDataContract Description { get; set; }
        
        /// <summary>
        /// Gets or sets enum value type
        /// </summary>
        [DataMember]
        public ProfessionalServiceType Type { get; set; }

        #region ICloneable Members

        /// <summary>
        /// Clone method
        /// </summary>
        /// <returns>Cloned instance</returns>
        public object Clone()
        {
            // Description is cloned so the copy can be edited without touching the original. Type
            // is an enum and is copied by value.
            return new ClinicalServiceTypeDataContract
                       {
                           Id = this.Id, 
                           UniqueId = this.UniqueId, 
                           Description = this.Description == null ? null : (StringDataContract)this.Description.Clone(),
                           Type = this.Type
                       };
        }

        #endregion
    }
}
