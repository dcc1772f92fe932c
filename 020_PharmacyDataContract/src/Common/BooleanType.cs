namespace Pharmacy.DataContract.Common
{
    /// <summary>
    /// Byte flags stored for yes/no fields such as ContactInfoEntryDataContract.DefaultPhone,
    /// where 1 means yes.
    /// </summary>
    public enum BooleanType : byte
    {
        True = 1
    }
}
