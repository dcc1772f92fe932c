/*
 * Holds a token as UTF-8 bytes together with its mode, lifetime and optional security objects,
 * built from a session token, a plain string or an XML proof token. Each public constructor chains
 * to the private byte-array one, which sets mode, bytes and lifetime; the outer constructor then
 * keeps the source token object. The security objects are not serialized, so a serialized copy
 * keeps only bytes, mode, lifetime and address.
 */
using System;
using System.IdentityModel.Tokens;
using System.Text;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Data
{
    /// <summary>
    /// Helper class for storing Token and associated metadata.
    /// </summary>
    [Serializable]
    public class UserContextTokenParameters : ICloneable
    {
        /// <summary>
        /// NonSerialized fields are dropped during serialization, so after a round trip these
        /// references are null.
        /// </summary>
        [NonSerialized]
        private SecurityKeyIdentifierClause _externalReference;

        [NonSerialized]
        private SecurityKeyIdentifierClause _internalReference;

        [NonSerialized]
        private GenericXmlSecurityToken _proofToken;

        [NonSerialized]
        private SessionSecurityToken _sessionSecurityToken;

        /// <summary>
        /// Used only by Clone, which fills every property through its private setter.
        /// </summary>
        private UserContextTokenParameters()
        {
        }

        private UserContextTokenParameters(byte[] token, Lifetime lifetime, TokenType tokenMode)
        {
            TokenMode = tokenMode;
            Token = token;
            Lifetime = lifetime;
        }

        /// <summary>
        /// Defaults to cookie mode, and the lifetime is built from the session token.
        /// </summary>
        public UserContextTokenParameters(byte[] token, SessionSecurityToken sessionSecurityToken, TokenType tokenMode = TokenType.Cookie)
            : this(token, new Lifetime(sessionSecurityToken), tokenMode)
        {
            _sessionSecurityToken = sessionSecurityToken;
        }

        /// <summary>
        /// Defaults to bearer mode and stores the string as UTF-8, so BareToken gives back the same
        /// text.
        /// </summary>
        public UserContextTokenParameters(string token, Lifetime lifetime, TokenType tokenMode = TokenType.Bearer)
            : this(Encoding.UTF8.GetBytes(token), lifetime, tokenMode)
        {
        }

        /// <summary>
        /// Uses the proof token's outer XML as the token text in bearer mode, and keeps the proof
        /// token so the reference getters can read from it.
        /// </summary>
        public UserContextTokenParameters(GenericXmlSecurityToken genericXmlProofToken)
            : this(genericXmlProofToken.TokenXml.OuterXml, new Lifetime(genericXmlProofToken))
        {
            _proofToken = genericXmlProofToken;
        }

        public TokenType TokenMode { get; private set; }

        public byte[] Token { get; private set; }

        /// <summary>
        /// Decodes the bytes again on each read rather than caching the string.
        /// </summary>
        public string BareToken
        {
            get
            {
                return Encoding.UTF8.GetString(Token);
            }
        }

        public Lifetime Lifetime { get; private set; }

        public string IpAddress { get; set; }

        public SecurityToken ProofToken
        {
            get
            {
                return _proofToken;
            }

            // Any value that is not a GenericXmlSecurityToken is stored as null.
            private set
            {
                _proofToken = value as GenericXmlSecurityToken;
            }
        }

        public SessionSecurityToken SessionSecurityToken
        {
            get { return _sessionSecurityToken; }
            private set
            {
                _sessionSecurityToken = value;
            }
        }

        public SecurityKeyIdentifierClause ExternalReference
        {
            get
            {
                // When a proof token is present, its reference wins, and the value set here is
                // returned only when there is no proof token.
                return _proofToken != null ? _proofToken.ExternalTokenReference : _externalReference;
            }

            set
            {
                _externalReference = value;
            }
        }

        public SecurityKeyIdentifierClause InternalReference
        {
            get
            {
                return _proofToken != null ? _proofToken.InternalTokenReference : _internalReference;
            }

            set
            {
                _internalReference = value;
            }
        }

        /// <summary>
        /// Copies the token bytes into a new array so the clone's bytes stay independent, and a
        /// null Token becomes an empty array. The lifetime and security references are assigned as
        /// they stand.
        /// </summary>
        public object Clone()
        {
            byte[] tokenClone = new byte[Token?.Length ?? 0];

            if (Token != null && Token.Length != 0)
            {
                Token.CopyTo(tokenClone, 0);
            }

            return new UserContextTokenParameters
            {
                TokenMode = TokenMode,
                IpAddress = IpAddress,
                Lifetime = Lifetime,
                Token = tokenClone,
                ExternalReference = ExternalReference,
                InternalReference = InternalReference,
                ProofToken = ProofToken,
                SessionSecurityToken = SessionSecurityToken
            };
        }
    }
}
