/*
 * Wraps a UserContextTokenParameters instance behind read-only properties, so the token bytes,
 * text, mode, lifetime and security references are all read through one object. Only
 * SkipValidation is stored on this wrapper itself.
 */
using System;
using System.IdentityModel.Tokens;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Data
{
    /// <summary>
    /// Class for storing token and associated metadata.
    /// </summary>
    [Serializable]
    public class UserContextToken : ICloneable
    {
        /// <summary>
        /// Every getter except SkipValidation reads from this object, so a null passed to the
        /// constructor makes those getters throw.
        /// </summary>
        private readonly UserContextTokenParameters _userCtxtTokenParameters;

        public UserContextToken(UserContextTokenParameters userContextTokenParameters)
        {
            _userCtxtTokenParameters = userContextTokenParameters;
        }

        public TokenType TokenMode
        {
            get { return _userCtxtTokenParameters.TokenMode; }
        }

        public string IpAddress
        {
            get { return _userCtxtTokenParameters.IpAddress; }
        }

        public byte[] Token
        {
            get { return _userCtxtTokenParameters.Token; }
        }

        public string BareToken
        {
            get { return _userCtxtTokenParameters.BareToken; }
        }

        public Lifetime Lifetime
        {
            get { return _userCtxtTokenParameters.Lifetime; }
        }

        public SessionSecurityToken SessionSecurityToken
        {
            get { return _userCtxtTokenParameters.SessionSecurityToken; }
        }

        public SecurityToken ProofToken
        {
            get { return _userCtxtTokenParameters.ProofToken; }
        }

        public SecurityKeyIdentifierClause ExternalReference
        {
            get { return _userCtxtTokenParameters.ExternalReference; }
        }

        public SecurityKeyIdentifierClause InternalReference
        {
            get { return _userCtxtTokenParameters.InternalReference; }
        }

        /// <summary>
        /// Kept on the wrapper and not in the parameters, so Clone does not carry it over, and the
        /// copy starts at false.
        /// </summary>
        public bool SkipValidation { get; set; }

        /// <summary>
        /// Builds a new wrapper around a clone of the parameters, so the copy's token bytes live in
        /// a separate array from this one's.
        /// </summary>
        public object Clone()
        {
            return new UserContextToken(_userCtxtTokenParameters.Clone() as UserContextTokenParameters);
        }
    }
}
