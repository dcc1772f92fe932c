/*
 * Keeps the security context instance in a thread-static field, so each thread sees only what it
 * set itself.
 */
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Server.Context
{
    /// <summary>
    /// Provide a security context instance using ThreadStatic attribute
    /// </summary>
    public class ThreadStaticSecurityContextInstanceProvider : SecurityContextInstanceProvider
    {
        /// <summary>
        /// Each thread gets its own copy, starting null, so a thread that never called the setter
        /// reads null.
        /// </summary>
        [System.ThreadStatic]
        private static ISecurityContextInstance _securityContextInstance;

        /// <copydoc cref="SecurityContextInstanceProvider.GetSecurityContextItem"/>
        public override ISecurityContextInstance GetSecurityContextItem()
        {
            return _securityContextInstance;
        }

        /// <copydoc cref="SecurityContextInstanceProvider.SetSecurityContextItem"/>
        public override void SetSecurityContextItem(ISecurityContextInstance securityContextInstance)
        {
            // The cast throws for an instance that is not a SecurityContextInstance.
            _securityContextInstance = (SecurityContextInstance)securityContextInstance;
        }
    }
}
