namespace Pharmacy.DataContract.Prescription.Enum
{
    /// <summary>
    /// State of the administration work session a print belongs to. No state is named by the code
    /// yet, so only the default value exists.
    /// </summary>
    public enum AdministrationWorkSessionState
    {
    }
}
