namespace Infrastructure.DataContract.Commerce.Enum
{
    /// <summary>
    /// Where a prepared item sits before it leaves. Ready is the last stage listed.
    /// </summary>
    public enum PreparationState : int
    {
        Pillbox = 1,  // The item is in the pillbox
        Fridge = 2,   // The item is in the fridge
        Safe = 3,     // The item is in the safe
        Ready = 4     // The item is ready for delivery
    };
}
