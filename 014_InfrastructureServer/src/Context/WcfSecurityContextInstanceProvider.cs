/*
 * Keeps the security context instance as an extension of the current WCF OperationContext, where
 * the getter finds it by type.
 */
using System.ServiceModel;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Server.Context
{
    /// <summary>
    /// Provide a security context instance using WCF stack
    /// </summary>
    public class WcfSecurityContextInstanceProvider : SecurityContextInstanceProvider
    {
        /// <copydoc cref="SecurityContextInstanceProvider.GetSecurityContextItem"/>
        public override ISecurityContextInstance GetSecurityContextItem()
        {
            // Returns null when no WCF operation is in progress.
            return OperationContext.Current != null
                       ? OperationContext.Current.Extensions.Find<SecurityContextInstance>()
                       : null;
        }

        /// <copydoc cref="SecurityContextInstanceProvider.SetSecurityContextItem"/>
        public override void SetSecurityContextItem(ISecurityContextInstance securityContextInstance)
        {
            SecurityContext.AssignSecurityInstance(securityContextInstance);
            // Needs a current OperationContext and an instance that is a SecurityContextInstance,
            // or this line throws.
            OperationContext.Current.Extensions.Add((SecurityContextInstance)securityContextInstance);
        }
    }
}
