namespace Pharmacy.DataContract.Prescription.Enum
{
    /// <summary>
    /// Process state of a prescription as shown to the user; a print saves the state it found so
    /// that it can be restored after the last document. No state is named by the code yet, so
    /// only the default value exists.
    /// </summary>
    public enum PrescriptionProcessState
    {
    }
}
