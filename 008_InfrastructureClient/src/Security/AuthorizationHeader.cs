/*
 * Holds an authorization scheme with its raw value bytes. A string value becomes UTF-8 bytes under
 * Basic, a byte array defaults to Bearer, and the third constructor takes any scheme.
 */
namespace Infrastructure.Client.Security
{
    using System.Text;

    public class AuthorizationHeader
    {
        public AuthorizationHeader(string headerValue) 
            : this(AuthorizationType.Basic, Encoding.UTF8.GetBytes(headerValue))
        {
        }

        public AuthorizationHeader(byte[] headerValue) 
            : this(AuthorizationType.Bearer, headerValue)
        {
        }

        public AuthorizationHeader(AuthorizationType type, byte[] headerValue)
        {
            this.HeaderType = type;
            this.HeaderValue = headerValue;
        }

        public AuthorizationType HeaderType { get; private set; }

        public byte[] HeaderValue { get; private set; }

        public enum AuthorizationType
        {
            Basic,
            Bearer,
            TorsaTro
        }
    }
}
