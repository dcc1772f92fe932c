using Infrastructure.DataContract.Common;
using System;
using System.Globalization;
using System.IdentityModel.Tokens;
using System.Security.Principal;
using System.ServiceModel;

namespace Infrastructure.DataContract
{
    /// <summary>
    /// Provides the information of the current user context
    /// </summary>
    public interface IUserContextProvider
    {
        /// <summary>
        /// Identity of the user
        /// </summary>
        IIdentity Identity { get; }

        /// <summary>
        /// IP address of the user
        /// </summary>
        string IpAddress { get; }

        /// <summary>
        /// If a culture exists
        /// </summary>
        bool IsCultureExist { get; }

        /// <summary>
        /// If a time zone exists
        /// </summary>
        bool IsTimeZoneInfoExist { get; }

        /// <summary>
        /// Culture of the user
        /// </summary>
        CultureInfo Culture { get; }

        /// <summary>
        /// Time zone of the user
        /// </summary>
        TimeZoneInfo TimeZoneInfo { get; }

        /// <summary>
        /// Responsible pharmacist
        /// </summary>
        Guid ResponsiblePharmacist { get; }

        /// <summary>
        /// Responsible user unique id
        /// </summary>
        Guid ResponsibleUserUniqueId { get; }

        /// <summary>
        /// Responsible user full name
        /// </summary>
        string ResponsibleUserFullName { get; }

        /// <summary>
        /// Offline status
        /// </summary>
        OfflineStatusDataContract OfflineStatus { get; }

        /// <summary>
        /// Sets the operation context
        /// </summary>
        /// <param name="operationContext">operation context</param>
        void SetOperationContext(OperationContext operationContext);

        /// <summary>
        /// Sets the responsible pharmacist
        /// </summary>
        /// <param name="responsiblePharmacist">responsible pharmacist</param>
        void SetResponsiblePharmacistId(Guid responsiblePharmacist);

        /// <summary>
        /// Sets the responsible user
        /// </summary>
        /// <param name="responsibleUser">responsible user</param>
        void SetResponsibleUserId(Guid responsibleUser);

        /// <summary>
        /// Certificate serial number
        /// </summary>
        string CertificateSerialNumber { get; }

        /// <summary>
        /// Security token of the user
        /// </summary>
        GenericXmlSecurityToken Token { get; }
    }
}
