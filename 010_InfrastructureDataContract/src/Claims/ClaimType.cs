namespace Infrastructure.DataContract.Claims
{
    /// <summary>
    /// The types (URIs) of the claims that the security token carries about the user, the tenant
    /// and the workstation.
    /// </summary>
    public static class ClaimType
    {
        private const string ClaimNamespace = "urn:infrastructure:claims:";

        public const string TenantId = ClaimNamespace + "tenantid";
        public const string TenantUniqueId = ClaimNamespace + "tenantuniqueid";
        public const string TenantName = ClaimNamespace + "tenantname";
        public const string Province = ClaimNamespace + "province";
        public const string EstablishmentUniqueId = ClaimNamespace + "establishmentuniqueid";
        public const string WorkstationUid = ClaimNamespace + "workstationuid";
        public const string ResponsiblePharmacist = ClaimNamespace + "responsiblepharmacist";
        public const string ResponsibleUserUniqueId = ClaimNamespace + "responsibleuseruniqueid";
        public const string ResponsibleUserFullName = ClaimNamespace + "responsibleuserfullname";
        public const string CertificateSerialNumber = ClaimNamespace + "certificateserialnumber";
        public const string UserCultureInfo = ClaimNamespace + "usercultureinfo";
        public const string Timezone = ClaimNamespace + "timezone";
        public const string PharmacistUid = ClaimNamespace + "pharmacistuid";
        public const string DisEnable = ClaimNamespace + "disenable";
        public const string SoftwareVersion = ClaimNamespace + "softwareversion";
        public const string FastUserPid = ClaimNamespace + "fastuserpid";
        public const string FastUserAccess = ClaimNamespace + "fastuseraccess";
    }
}
