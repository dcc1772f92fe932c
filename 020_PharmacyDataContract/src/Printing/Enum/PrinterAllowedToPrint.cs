namespace Pharmacy.DataContract.Printing.Enum
{
    /// <summary>
    /// Which printers may print a notice. No value is named by the code yet, so only the default
    /// value exists.
    /// </summary>
    public enum PrinterAllowedToPrint
    {
    }
}
