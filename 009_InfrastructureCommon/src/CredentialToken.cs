/*
 * Holds an XML security token along with a compressed UTF-8 copy of its XML, which the setter
 * keeps in step.
 */
using System.IdentityModel.Tokens;

namespace Infrastructure.Common
{
    public class CredentialToken
    {
        private byte[] _compressedToken;
        private GenericXmlSecurityToken _token;

        public GenericXmlSecurityToken Token
        {
            get { return _token; }
            set
            {
                _token = value;
                // Clearing the token also clears the compressed copy, so the two never disagree.
                if (_token == null)
                    _compressedToken = null;
                else
                    _compressedToken = GZipUtility.CompressToByte(Token.TokenXml.OuterXml);
            }
        }
        /// <summary>
        /// Never null; returns an empty array when no token is set.
        /// </summary>
        public byte[] CompressedToken => _compressedToken ?? new byte[0];
    }
}
