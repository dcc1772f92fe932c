namespace Pharmacy.Dispensing.Pacmed.Constants
{
    /// <summary>
    /// Sealing of a PacMed compliance pack, kept in the pack's PackagingType; 0 means not set.
    /// </summary>
    public enum CompliancePackSealingType : long
    {
        Ultrasonic = 1,
        HeatSealing = 2
    }
}
