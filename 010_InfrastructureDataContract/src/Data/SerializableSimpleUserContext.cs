/*
 * Flat, [Serializable] snapshot of a caller's context: establishment, workstation, user and
 * professional ids, province, tenant, names, culture name, time zone as serialized text, DIS
 * flags, responsible user and token text. CopyFrom builds it from an IUserContext, turning the
 * CultureInfo and TimeZoneInfo into strings so the snapshot holds only value types and strings.
 * Clone copies each property into a new instance, and SwitchTenant overwrites just the three
 * tenant members while leaving establishment, province and time zone as they were.
 */
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Data
{
    #region SerializableSimpleUserContext

    [Serializable]
    public class SerializableSimpleUserContext : DataContractBase, ICloneable
    {
        public Guid EstablishmentUniqueId { get; set; }

        public Guid WorkstationUid { get; set; }

        public Guid UserUid { get; set; }

        public Guid HealthProfessionalUid { get; set; }

        public EnumCanadaProvince Province { get; set; }

        public Guid TenantUniqueId { get; set; }

        public short TenantId { get; set; }

        public string TenantName { get; set; }

        public string UserName { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string FullName { get; set; }

        public string IpAddress { get; set; }


        public string UserComment { get; set; }

        public string CultureName { get; set; }

        public string TimeZoneSerializedString { get; set; }

        public bool IsDisUserWorkingOffline { get; set; }

        public bool DisEnable { get; set; }

        public Guid ResponsiblePharmacist { get; set; }

        public Guid ResponsibleUserUniqueId { get; set; }

        public string ResponsibleUserFullName { get; set; }

        public string CertificateSerialNumber { get; set; }

        public string CompressedToken { get; set; }


        /// <summary>
        /// Every property is read from userContext, so a null argument throws on the first access.
        /// A culture name starting with "fr" in any case, e.g. "fr-FR" or "FR-be", is stored as
        /// "fr-CA"; a null Culture becomes an empty string, and a null TimeZoneInfo leaves
        /// TimeZoneSerializedString null.
        /// </summary>
        public static SerializableSimpleUserContext CopyFrom(IUserContext userContext)
        {
            string cultureName = userContext.Culture == null ? string.Empty : userContext.Culture.Name;
            if (!string.IsNullOrEmpty(cultureName) && cultureName.StartsWith("fr", StringComparison.InvariantCultureIgnoreCase))
                cultureName = "fr-CA";

            // Only the properties declared on this class are filled; anything inherited from
            // DataContractBase keeps its default value.
            return new SerializableSimpleUserContext
            {
                EstablishmentUniqueId = userContext.EstablishmentUniqueId,
                WorkstationUid = userContext.WorkstationUid,
                UserUid = userContext.UserUid,
                HealthProfessionalUid = userContext.HealthProfessionalUid,
                Province = userContext.Province,

                TenantUniqueId = userContext.TenantUniqueId,
                TenantId = userContext.TenantId,
                TenantName = userContext.TenantName,

                UserName = userContext.UserName,
                LastName = userContext.LastName,
                FirstName = userContext.FirstName,
                FullName = userContext.FullName,
                IpAddress = userContext.IpAddress,

                UserComment = userContext.UserComment,
                CultureName = cultureName,
                TimeZoneSerializedString = userContext.TimeZoneInfo != null ? userContext.TimeZoneInfo.ToSerializedString() : null,

                IsDisUserWorkingOffline = userContext.IsDisUserWorkingOffline,
                DisEnable = userContext.DisEnable,
                ResponsiblePharmacist = userContext.ResponsiblePharmacist,
                ResponsibleUserUniqueId = userContext.ResponsibleUserUniqueId,  
                ResponsibleUserFullName = userContext.ResponsibleUserFullName,
                CertificateSerialNumber = userContext.CertificateSerialNumber,
                CompressedToken = userContext.CompressedToken,
            };
        }

        /// <summary>
        /// Declared virtual, and SimpleUserContext overrides it. Unlike CopyFrom, CultureName is
        /// copied as it stands without the "fr" rewrite, and members inherited from
        /// DataContractBase are left at their defaults. Every copied value is a Guid, enum, bool,
        /// short or string, so the copy shares no mutable object with the original.
        /// </summary>
        public virtual object Clone()
        {
            SerializableSimpleUserContext ret = new SerializableSimpleUserContext()
                                                    {
                                                        UserUid = UserUid,
                                                        TenantId = TenantId,
                                                        TenantName = TenantName,
                                                        UserName = UserName,
                                                        LastName = LastName,
                                                        FirstName = FirstName,
                                                        FullName = FullName,
                                                        Province = Province,
                                                        IpAddress = IpAddress,
                                                        UserComment = UserComment,
                                                        CultureName = CultureName,
                                                        TenantUniqueId = TenantUniqueId,
                                                        WorkstationUid = WorkstationUid,
                                                        HealthProfessionalUid = HealthProfessionalUid,
                                                        EstablishmentUniqueId = EstablishmentUniqueId,
                                                        TimeZoneSerializedString = TimeZoneSerializedString,
                                                        IsDisUserWorkingOffline = IsDisUserWorkingOffline,
                                                        ResponsiblePharmacist = ResponsiblePharmacist,
                                                        ResponsibleUserUniqueId = ResponsibleUserUniqueId,
                                                        ResponsibleUserFullName = ResponsibleUserFullName,
                                                        CertificateSerialNumber = CertificateSerialNumber,
                                                        DisEnable = DisEnable,
                                                        CompressedToken = CompressedToken,
                                                    };

            return ret;
        }

        /// <summary>
        /// A null tenant throws. The explicit cast to short keeps only the low 16 bits when Id is
        /// outside -32768 to 32767 in an unchecked context, e.g. 40000 becomes -25536.
        /// </summary>
        public void SwitchTenant(TenantDataContract tenant)
        {
            TenantId = (short)tenant.Id;
            TenantUniqueId = tenant.UniqueId;
            TenantName = tenant.Name;
        }
    }

    #endregion
}
