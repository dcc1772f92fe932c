using Infrastructure.Workflow.Client.Interface;
using System;

namespace Pharmacy.Presentation.Providers
{
    /// <summary>
    /// IProxyProvider interface
    /// </summary>
    public interface IProxyProvider
    {
        /// <summary>
        /// The GetProxy method
        /// </summary>
        /// <typeparam name="T">The type of request class</typeparam>
        /// <returns>A proxy object</returns>
        T GetProxy<T>(Guid key) where T : class, IWorkflowProxyBase;
    }
}
