/*
 * Response code record: a code string, a localized description, a communication type and an
 * optional third party id, with ICloneable support.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CommunicationResponseCodeDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Code, Description and CommunicationType carry the import-field marker attribute;
        /// ThirdPartyUniqueId does not.
        /// </summary>
        [DataMember]
        [StandardImportField]
        public string Code { get; set; }

        [DataMember]
        [StandardImportField]
        public StringDataContract Description { get; set; }

        [DataMember]
        [StandardImportField]
        public CommunicationType CommunicationType { get; set; }

        [DataMember]
        public Guid? ThirdPartyUniqueId { get; set; }

        /// <summary>
        /// Builds a copy whose HierarchyInformation and Description are fresh clones, with null
        /// staying null, while Id, UniqueId, Deleted, Code and CommunicationType are assigned
        /// directly.
        /// </summary>
        public object Clone()
        {
            return new CommunicationResponseCodeDataContract
            {
                Id = this.Id,
                UniqueId = this.UniqueId,
                Deleted = this.Deleted,
                HierarchyInformation = this.HierarchyInformation != null ? (HierarchyDataContractBase)this.HierarchyInformation.Clone() : null,
                Code = this.Code,
                Description = this.Description != null ? (StringDataContract)this.Description.Clone() : null,
                CommunicationType = this.CommunicationType
            };
        }
    }
}
