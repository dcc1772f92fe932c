/*
 * Base for subscription filters; KnownType lets serializers accept WorkflowSubscribeContext
 * wherever SubscribeContext is declared.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    [KnownType(typeof(WorkflowSubscribeContext))]
    public abstract class SubscribeContext
    {
        public abstract bool Validate(object contract);
    }
}
