namespace Infrastructure.DataContract.USS.Enum {
    /// <summary>
    /// The underlying type is short, so values must fit its range. Cyvivex (0) is the default.
    /// </summary>
    public enum PharmacySystem : short {
        Cyvivex = 0,
        AssystRx = 1,
        Provider = 2
    }
}
