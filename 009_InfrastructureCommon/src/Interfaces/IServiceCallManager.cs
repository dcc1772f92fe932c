/*
 * Contract that invokes a service method through reflection on a WCF channel, with an optional
 * operation scope and endpoint.
 */
using System.Reflection;
using System.ServiceModel;

namespace Infrastructure.Common.Interfaces
{
    public interface IServiceCallManager
    {
        object Execute(IContextChannel channel, MethodInfo method, object[] parameters, OperationContextScope context = null, EndpointAddress endpoint = null);
    }
}
