/*
 * A named parameter whose value is typed as object. The KnownType attributes let Guid and the two
 * enum types be serialized in Value.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow
{
    [DataContract]
    [KnownType(typeof(Guid))]
    [KnownType(typeof(PersonType))]
    [KnownType(typeof(AdministrativeServiceType))]
    public class WorkflowParameter
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public object Value { get; set; }
    }
}
