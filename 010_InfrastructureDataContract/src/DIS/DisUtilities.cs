/*
 * Helpers that pick the DIS external system for a Canadian province or territory and tell whether
 * an ExternalSystems value counts as DIS, plus a shared code constant.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Enum;

namespace Infrastructure.DataContract.DIS
{
    public static class DisUtilities
    {
        #region Constants

        /// <summary>
        /// Public constant for callers; nothing in this class reads it.
        /// </summary>
        public const string VfPaperCode = "VFPAPER";

        #endregion

        #region Public Method

        /// <summary>
        /// Maps each of the thirteen listed provinces and territories to its own ExternalSystems
        /// value. Any EnumCanadaProvince value not listed falls through to the default and yields
        /// ExternalSystems.None.
        /// </summary>
        public static ExternalSystems GetDisExternalSystemByProvince(EnumCanadaProvince province)
        {
            switch (province)
            {
                case EnumCanadaProvince.NewfoundlandAndLabrador:
                    return ExternalSystems.DISNl;
                case EnumCanadaProvince.Ontario:
                    return ExternalSystems.DISOn;
                case EnumCanadaProvince.Alberta:
                    return ExternalSystems.DISAb;
                case EnumCanadaProvince.NovaScotia:
                    return ExternalSystems.DISNs;
                case EnumCanadaProvince.Nunavut:
                    return ExternalSystems.DISNu;
                case EnumCanadaProvince.BritishColumbia:
                    return ExternalSystems.DISBc;
                case EnumCanadaProvince.Manitoba:
                    return ExternalSystems.DISMb;
                case EnumCanadaProvince.Yukon:
                    return ExternalSystems.DISYk;
                case EnumCanadaProvince.NewBrunswick:
                    return ExternalSystems.DISNb;
                case EnumCanadaProvince.Saskatchewan:
                    return ExternalSystems.DISSk;
                case EnumCanadaProvince.PrinceEdwardIsland:
                    return ExternalSystems.DISPe;
                case EnumCanadaProvince.NorthwestTerritories:
                    return ExternalSystems.DISNt;
                case EnumCanadaProvince.Quebec:
                    return ExternalSystems.DISQc;
                default:
                    return ExternalSystems.None;
            }
        }

        /// <summary>
        /// Depends on the numeric order of ExternalSystems. DISBc and DISAb are matched by name,
        /// and every value at or above DISCh counts as DIS, so inserting or reordering enum members
        /// changes the answer. The other values returned by GetDisExternalSystemByProvince are
        /// recognized only if they sit at or after DISCh.
        /// </summary>
        public static bool IsExternalSystemDis(ExternalSystems externalsystem)
        {
            if (externalsystem == ExternalSystems.DISBc ||
                externalsystem == ExternalSystems.DISAb ||
                externalsystem >= ExternalSystems.DISCh)
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
