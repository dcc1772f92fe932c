/*
 * Default call manager: invokes the method on the channel by reflection and ignores the scope and
 * endpoint, so service errors arrive wrapped in TargetInvocationException.
 */
using System.Reflection;
using System.ServiceModel;
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Common.Service
{
    public class ServiceCallManagerBase : IServiceCallManager
    {
        public virtual object Execute(IContextChannel channel, MethodInfo method, object[] parameters, OperationContextScope context, EndpointAddress endpoint = null )
        {
            return method.Invoke(channel, parameters);  
        }
    }
}
