using System.Collections.Generic;
using System.IdentityModel.Tokens;

namespace Pharmacy.Presentation
{
    /// <summary>
    /// Stores a collection of WS security tokens, one for each service that may be used.  
    /// GenericXmlSecurityToken stores XML tokens it can read and write raw XML tokens.  
    /// For example, the tokens returned by the STS. 
    /// </summary>
    public class TokenCollection : Dictionary<string, GenericXmlSecurityToken> { }
}
