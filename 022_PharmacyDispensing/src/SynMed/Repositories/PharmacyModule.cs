namespace Pharmacy.Dispensing.SynMed.Repositories
{
    /// <summary>
    /// Print modules that a SynMed batch format is compared with. PrintCompliancePackEmar, the
    /// electronic MAR print of the compliance packs, has a code above the packaging-type flags
    /// (the last is 1 &lt;&lt; 32), so no packaging format is taken for it.
    /// </summary>
    public enum PharmacyModule : long
    {
        PrintCompliancePackEmar = 1L << 40
    }
}
