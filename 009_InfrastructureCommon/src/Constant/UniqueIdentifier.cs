/*
 * Exposes fixed GUIDs as static read-only fields, each parsed once when the type initializes.
 */
using System;

namespace Infrastructure.Common.Constant
{
    public class UniqueIdentifier
    {
        /// <summary>
        /// Every bit set, so it differs from Guid.Empty.
        /// </summary>
        public static readonly Guid ExternalSystem = new Guid("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF");

        public static readonly Guid CdmMasterTenantUniqueId = new Guid("7CCD1F25-7ACA-4F9B-B606-4B1656BDCA5B");
    }
}
