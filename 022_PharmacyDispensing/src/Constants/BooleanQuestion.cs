namespace Pharmacy.Common.Constants
{
    /// <summary>
    /// Yes/no answer stored as an integer flag (a default phone has DefaultPhone == 1).
    /// </summary>
    public enum BooleanQuestion
    {
        No = 0,
        Yes = 1
    }
}
