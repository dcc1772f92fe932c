using Infrastructure.DataContract.Data;
using System;
using System.IdentityModel.Tokens;
using System.Security.Claims;

namespace Infrastructure.DataContract
{
    /// <summary>
    /// Context of the current user
    /// </summary>
    public interface IUserContext : IUserContextBase, ICloneable
    {
        /// <summary>
        /// IP address of the user
        /// </summary>
        string IpAddress { get; }

        /// <summary>
        /// User comment
        /// </summary>
        string UserComment { get; }

        /// <summary>
        /// Time zone of the user
        /// </summary>
        TimeZoneInfo TimeZoneInfo { get; set; }

        /// <summary>
        /// If the user is working offline
        /// </summary>
        bool IsDisUserWorkingOffline { get; }

        /// <summary>
        /// If the feature is enabled
        /// </summary>
        bool DisEnable { get; }

        /// <summary>
        /// Claims identity of the user
        /// </summary>
        ClaimsIdentity ClaimsIdentity { get; }

        /// <summary>
        /// Context token of the user
        /// </summary>
        UserContextToken ContextToken { get; }

        /// <summary>
        /// Security token of the user
        /// </summary>
        GenericXmlSecurityToken Token { get; }
    }
}
