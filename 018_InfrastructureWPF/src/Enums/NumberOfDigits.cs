namespace Infrastructure.WPF.Enums
{
    /// <summary>
    /// Ordinal values run from None = 0 to MaximumOfFour = 8, then Five = 9.
    /// </summary>
    public enum NumberOfDigits
    {
        None,
        One,
        Two,
        Three,
        Four,
        MaximumOfTwo,
        TwoDigitsPrice,
        MinTwoMaxFour,
        MaximumOfFour,
        Five
    }
}
