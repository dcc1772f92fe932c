using Infrastructure.DataContract.Enum;
using System;
using System.Globalization;

namespace Infrastructure.DataContract
{
    /// <summary>
    /// Base context of the current user
    /// </summary>
    public interface IUserContextBase
    {
        /// <summary>
        /// Establishment unique id
        /// </summary>
        Guid EstablishmentUniqueId { get; set; }

        /// <summary>
        /// Workstation unique id
        /// </summary>
        Guid WorkstationUid { get; set; }

        /// <summary>
        /// User unique id
        /// </summary>
        Guid UserUid { get; }

        /// <summary>
        /// Health professional unique id
        /// </summary>
        Guid HealthProfessionalUid { get; }

        /// <summary>
        /// Responsible pharmacist
        /// </summary>
        Guid ResponsiblePharmacist { get; set; }

        /// <summary>
        /// Responsible user unique id
        /// </summary>
        Guid ResponsibleUserUniqueId { get; set; }

        /// <summary>
        /// Responsible user full name
        /// </summary>
        string ResponsibleUserFullName { get; set; }

        /// <summary>
        /// Province
        /// </summary>
        EnumCanadaProvince Province { get; set; }

        /// <summary>
        /// Tenant unique id
        /// </summary>
        Guid TenantUniqueId { get; set; }

        /// <summary>
        /// Tenant id
        /// </summary>
        short TenantId { get; }

        /// <summary>
        /// Tenant name
        /// </summary>
        string TenantName { get; }

        /// <summary>
        /// User name
        /// </summary>
        string UserName { get; }

        /// <summary>
        /// Last name
        /// </summary>
        string LastName { get; }

        /// <summary>
        /// First name
        /// </summary>
        string FirstName { get; }

        /// <summary>
        /// Full name
        /// </summary>
        string FullName { get; }

        /// <summary>
        /// Culture of the user
        /// </summary>
        CultureInfo Culture { get; set; }

        /// <summary>
        /// Certificate serial number
        /// </summary>
        string CertificateSerialNumber { get; }

        /// <summary>
        /// Compressed token
        /// </summary>
        string CompressedToken { get; }
    }
}
