/*
 * Keeps one security context instance in a static field shared by every object of this provider
 * type, so a value set through any provider is returned by all of them; each read and write takes
 * the same lock.
 */
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Client.Context
{
    public class StaticSecurityContextInstanceProvider : SecurityContextInstanceProvider
    {
        private static readonly object ContextLock = new object();
        
        /// <summary>
        /// Null until SetSecurityContextItem runs, so GetSecurityContextItem returns null before
        /// then.
        /// </summary>
        private static ISecurityContextInstance _securityContextInstance = null;

        public override ISecurityContextInstance GetSecurityContextItem()
        {
            ISecurityContextInstance sci;
            lock (ContextLock)
            {
                sci = _securityContextInstance;
            }

            return sci;
        }

        public override void SetSecurityContextItem(ISecurityContextInstance securityContextInstance)
        {
            lock (ContextLock)
            {
                _securityContextInstance = securityContextInstance;
            }
        }
    }
}
