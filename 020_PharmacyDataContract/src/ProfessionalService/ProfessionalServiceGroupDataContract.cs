/*
 * Defines a group of professional services, where each item pairs a service key with its number.
 * Both types can be cloned, so a group can be copied without sharing item objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.ProfessionalService
{
    [DataContract]
    public class ProfessionalServiceGroupItemDataContract : ICloneable
    {
        #region Properties

        [DataMember]
        public Guid ProfessionalServiceUniqueId { get; set; }

        [DataMember]
        public long Number { get; set; }
        #endregion

        #region Method

        /// <summary>
        /// Both fields are value types, so this field-by-field copy is fully independent of the
        /// original.
        /// </summary>
        public object Clone()
        {
            var clonedObject = new ProfessionalServiceGroupItemDataContract
            {
                ProfessionalServiceUniqueId = ProfessionalServiceUniqueId,
                Number = Number
            };

            return clonedObject;
        }

        #endregion
    }

    [DataContract]
    public class ProfessionalServiceGroupDataContract : ICloneable
    {
        [DataMember]
        public Guid ProfessionalServiceGroupGuid { get; set; }

        [DataMember]
        public List<ProfessionalServiceGroupItemDataContract> Items { get; set; }

        public object Clone()
        {
            // Items are cloned one by one into a new list, so edits to the copy's list or items
            // leave the original untouched. A null list stays null.
            var clone = new ProfessionalServiceGroupDataContract
            {
                ProfessionalServiceGroupGuid = ProfessionalServiceGroupGuid,
                Items = Items != null ? Items.Select(i => (ProfessionalServiceGroupItemDataContract)i.Clone()).ToList() : null
            };

            return clone;
        }
    }
}
