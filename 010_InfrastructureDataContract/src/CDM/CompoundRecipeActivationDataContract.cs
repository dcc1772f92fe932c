/*
 * Carries only a Guid and an active flag, so one record's active state can be sent without any of
 * its other fields.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CompoundRecipeActivationDataContract
    {
        [DataMember]
        public Guid UniqueId { get; set; }

        [DataMember]
        public bool Active { get; set; }
    }
}
