using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;

namespace Pharmacy.Common.Helper
{
    /// <summary>
    /// Identities of the special considerations that the price-code mappers look for, and the
    /// rules shared by the editors of special considerations.
    /// </summary>
    public static class SpecialConsiderationHelper
    {
        #region Unique ids

        // Identities of the reference special considerations: each is a name-based GUID of its
        // name, so it is the same in every process.
        private static readonly Guid SpecialConsiderationNamespace = new Guid("6d2b9c41-8e3f-4a57-b0c6-1f4e7a92d3b8");

        public static readonly Guid RamqCode07UniqueId = NameBasedGuid.Create(SpecialConsiderationNamespace, nameof(RamqCode07UniqueId));
        public static readonly Guid RamqServiceTypeAVaccinationUniqueId = NameBasedGuid.Create(SpecialConsiderationNamespace, nameof(RamqServiceTypeAVaccinationUniqueId));
        public static readonly Guid RamqServiceTypeBVaccinationUniqueId = NameBasedGuid.Create(SpecialConsiderationNamespace, nameof(RamqServiceTypeBVaccinationUniqueId));
        public static readonly Guid RamqServiceTypeCVaccinationUniqueId = NameBasedGuid.Create(SpecialConsiderationNamespace, nameof(RamqServiceTypeCVaccinationUniqueId));
        public static readonly Guid RamqServiceTypeDVaccinationUniqueId = NameBasedGuid.Create(SpecialConsiderationNamespace, nameof(RamqServiceTypeDVaccinationUniqueId));
        public static readonly Guid RamqServiceTypeEVaccinationUniqueId = NameBasedGuid.Create(SpecialConsiderationNamespace, nameof(RamqServiceTypeEVaccinationUniqueId));
        public static readonly Guid RamqServiceTypeFVaccinationUniqueId = NameBasedGuid.Create(SpecialConsiderationNamespace, nameof(RamqServiceTypeFVaccinationUniqueId));
        public static readonly Guid RamqServiceTypeAPandemicServiceUniqueId = NameBasedGuid.Create(SpecialConsiderationNamespace, nameof(RamqServiceTypeAPandemicServiceUniqueId));
        public static readonly Guid RamqServiceTypeBAntiviralsUniqueId = NameBasedGuid.Create(SpecialConsiderationNamespace, nameof(RamqServiceTypeBAntiviralsUniqueId));
        public static readonly Guid RamqServiceTypeCMonoclonalAntibodiesUniqueId = NameBasedGuid.Create(SpecialConsiderationNamespace, nameof(RamqServiceTypeCMonoclonalAntibodiesUniqueId));
        public static readonly Guid RamqServiceTypeDInfluenzaAntiviralsUniqueId = NameBasedGuid.Create(SpecialConsiderationNamespace, nameof(RamqServiceTypeDInfluenzaAntiviralsUniqueId));
        public static readonly Guid PfssCode2OnCallServiceUniqueId = NameBasedGuid.Create(SpecialConsiderationNamespace, nameof(PfssCode2OnCallServiceUniqueId));

        #endregion

        /// <summary>
        /// True for a consideration of the "other" kind, whose code is typed by the user rather
        /// than taken from the consideration; false for null.
        /// </summary>
        public static bool IsOtherSpecialConsideration(SpecialConsiderationDataContract specialConsideration)
        {
            return specialConsideration != null && specialConsideration.Type == SpecialConsiderationType.Other;
        }

        /// <summary>
        /// The date a consideration added to a service starts: the written date of the
        /// prescription when known, else the service date.
        /// </summary>
        public static DateTime? GetStartDate(SpecialConsiderationDataContract specialConsideration, DateTime? writtenDate, DateTime? serviceDate)
        {
            return writtenDate ?? serviceDate;
        }
    }
}
