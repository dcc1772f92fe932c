/*
 * Holds the tenant hierarchy and the audit and soft-delete fields shared by CDM data contracts,
 * along with copy helpers that subclasses call from their own Clone.
 * HierarchyDataContractBase.Clone creates a fresh instance and lets the ref overload fill in its
 * two tenant ids. CdmDataContractBase.Clone writes its fields into an instance the caller
 * supplies, and clones the hierarchy object so the copy never shares it with the source.
 */
using Infrastructure.DataContract.Interface;
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class HierarchyDataContractBase : ICloneable
    {
        [DataMember]
        public long? TenantId { get; set; }
        [DataMember]
        public long? ParentTenantId { get; set; }

        public object Clone()
        {
            HierarchyDataContractBase copy = new HierarchyDataContractBase();
            Clone(ref copy);

            return copy;
        }

        /// <summary>
        /// Writes into the instance the caller passes instead of creating one, so an existing
        /// object can be filled; both ids are nullable and copied as they are, nulls included.
        /// </summary>
        public void Clone(ref HierarchyDataContractBase hierarchyDataContract)
        {
            hierarchyDataContract.ParentTenantId = ParentTenantId;
            hierarchyDataContract.TenantId = TenantId;
        }
    }

    [DataContract]
    public class CdmDataContractBase : DataContractBase, IDeletable
    {
        [DataMember]
        public DateTime? Deleted { get; set; }
        [DataMember]
        public DateTime CreationDate { get; set; }
        [DataMember]
        public Guid CreationUserUniqueId { get; set; }
        [DataMember]
        public DateTime? ModificationDate { get; set; }
        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }
        [DataMember]
        public HierarchyDataContractBase HierarchyInformation { get; set; }

        // it's better to specify the copy than to pass the object back cause that way you can copy across inheritance
        protected void Clone(CdmDataContractBase dataContractBase)
        {
            // Id and UniqueId are inherited from DataContractBase, so this helper also covers
            // identity for every subclass that calls it.
            dataContractBase.Id = Id;
            dataContractBase.UniqueId = UniqueId;
            dataContractBase.Deleted = Deleted;
            // A null hierarchy stays null; otherwise the copy gets its own instance, so later
            // edits to its tenant ids leave the source untouched.
            dataContractBase.HierarchyInformation = HierarchyInformation != null ? HierarchyInformation.Clone() as HierarchyDataContractBase : null;
            dataContractBase.CreationDate = CreationDate;
            dataContractBase.CreationUserUniqueId = CreationUserUniqueId;
            dataContractBase.ModificationDate = ModificationDate;
            dataContractBase.ModificationUserUniqueId = ModificationUserUniqueId;
        }
    }
}
