/*
 * Numbers export layouts 0–4 and puts None at 999, so the default value is All, not None.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    public enum CdmExportLayout
    {
        All = 0,
        Single = 1,
        ProductFacts = 2,
        SingleIncludingDeleted = 3,
        AllWithoutUniqueId = 4,
        /// <summary>
        /// Used for controls initisalziation
        /// </summary>
        None = 999
    }
}
