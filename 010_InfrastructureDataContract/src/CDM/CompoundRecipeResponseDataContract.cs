/*
 * Holds only a Guid and a localized StringDataContract name, a reduced counterpart to the full
 * recipe contract.
 */
using Infrastructure.DataContract.Common;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CompoundRecipeResponseDataContract
    {
        [DataMember]
        public Guid UniqueId { get; set; }

        [DataMember]
        public StringDataContract Name { get; set; }
    }
}
