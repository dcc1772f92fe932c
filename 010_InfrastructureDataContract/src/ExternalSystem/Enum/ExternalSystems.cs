/*
 * Identifies each external system by an explicit integer code, with None at 0 as the default.
 * Because every value is written out, reordering the members leaves the numbers unchanged.
 */
namespace Infrastructure.DataContract.ExternalSystem.Enum
{
    public enum ExternalSystems
    {
        None = 0,
        DISNl = 1,
        DISQc = 2,
        CphaThornHill = 3,
        RamqClaims = 4,
        LaSuite = 5,
        TorsaTro = 6,
        Printing = 7,
        DISAb = 8,
        DISNu = 9,
        DISBc = 10,
        DISMb = 11,
        DISYk = 12,
        DISNb = 13,
        DISSk = 14,
        DISOn = 15,
        DISPe = 16,
        DISNs = 17,
        DISNt = 18,
        Parata = 19,
        CphaAlbertaBlueCross = 20,
        /// <summary>
        /// No member has the value 21: codes jump from 20 to 22 here, and later from 30 to 32 at
        /// Uss.
        /// </summary>
        KinLogix = 22,
        PSSuite = 23,
        OtherCyvivex = 24,
        Pacmed = 25,
        DataCollector = 26,
        CphaMedavieBlueCross = 27,
        SynMed = 28,
        FastFill = 29,
        Nlpdp = 30,
        Uss = 32,
        ScriptPro = 33,
        AassClaims = 34,
        KirbyLesterKLSR = 35,
        PharmacyLink = 36,
        CphaSaskatchewanBlueCross = 37,
        DISCh = 38
    }
}
