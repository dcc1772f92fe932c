namespace Pharmacy.Presentation.Context
{
    /// <summary>
    /// Checks whether the application version is compatible
    /// </summary>
    public interface IVersionManager
    {
        /// <summary>
        /// True when this client version may run against the current server.
        /// </summary>
        bool CheckIfVersionIsCompatible();
    }
}
