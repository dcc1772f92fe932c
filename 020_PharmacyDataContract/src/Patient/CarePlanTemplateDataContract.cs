/*
 * Serializable care plan template with a name and its text; Clone returns a new instance copying
 * Id, UniqueId, Name and Text, so any member added later needs adding there too.
 */
using Infrastructure.DataContract;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class CarePlanTemplateDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Text { get; set; }

        public object Clone()
        {
            return new CarePlanTemplateDataContract()
            {
                Id = Id,
                UniqueId = UniqueId,
                Name = Name,
                Text = Text
            };
        }
    }
}
