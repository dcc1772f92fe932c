/*
 * Plain holders passed around workflow code: an event tagged with its instance id and type, and
 * name–type pairs for parameter definitions and data requests.
 */
using System;

namespace Infrastructure.DataContract.Workflow
{
    public class WorkflowEvent
    {
        public Guid InstanceId { get; set; }
        public WorkflowEventType Type { get; set; }
        public object Data { get; set; }
    }

    public class ParameterDefinition
    {
        public string Name { get; set; }
        public Type ValueType { get; set; }
    }

    public class WorkflowDataRequest
    {
        public string Name { get; set; }
        public Type Type { get; set; }
    }
}
