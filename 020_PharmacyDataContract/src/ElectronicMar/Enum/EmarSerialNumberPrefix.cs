namespace Pharmacy.DataContract.ElectronicMar.Enum
{
    /// <summary>
    /// Needed to objectify exactly what is sent to the eMAR.
    /// </summary>
    public enum EmarSerialNumberPrefix
    {
        /// <summary>
        /// There is no zero member, so default(EmarSerialNumberPrefix) is not a valid prefix.
        /// </summary>
        CompliancePack                  = 1,
        PrescriptionService             = 2
    }
}
