/*
 * Serializable communication template with a name and a text, both StringDataContract values.
 * Clone copies the inherited identifiers and duplicates Name and Text through their own Clone,
 * keeping null as null, so the copy holds the objects those Clone calls return rather than the
 * original references.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class CommunicationTemplateDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public StringDataContract Name { get; set; }

        [DataMember]
        public StringDataContract Text { get; set; }

        public object Clone()
        {
            return new CommunicationTemplateDataContract
            {
                Id = this.Id,
                UniqueId = this.UniqueId,
                Name = this.Name != null ? (StringDataContract)this.Name.Clone() : null,
                Text = this.Text != null ? (StringDataContract)this.Text.Clone() : null,
            };
        }
    }
}
