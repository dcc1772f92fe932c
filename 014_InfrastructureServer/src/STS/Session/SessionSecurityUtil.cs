/*
 * Converts session cache key parts between UniqueId and string so they can travel as plain
 * strings, passing null through both ways instead of throwing.
 */
using System.IdentityModel.Tokens;
using System.Xml;

namespace Infrastructure.Server.STS.Session
{
    public static class SessionSecurityUtil
    {        
        public static string GetKeyGenerationString(SessionSecurityTokenCacheKey key)
        {
            // KeyGeneration can be null, so null is returned here instead of calling ToString on
            // it.
            return key.KeyGeneration != null ? key.KeyGeneration.ToString() : null;
        }

        public static string GetContextIdString(SessionSecurityTokenCacheKey key)
        {
            return GetContextIdString(key.ContextId);            
        }

        public static string GetContextIdString(UniqueId contextId)
        {
            return contextId != null ? contextId.ToString() : null;
        }

        public static UniqueId GetContextId(string contextIdString)
        {
            return contextIdString != null ? new UniqueId(contextIdString) : null;
        }

        public static UniqueId GetKeyGeneration(string keyGenerationString)
        {
            return keyGenerationString != null ? new UniqueId(keyGenerationString) : null;
        }

    }
}
