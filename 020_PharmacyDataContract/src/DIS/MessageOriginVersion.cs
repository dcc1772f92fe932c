namespace Pharmacy.DataContract.DIS
{
   /// <summary>
   /// Stored as a short; zero means the origin is unknown.
   /// </summary>
   public enum MessageOriginVersion : short
    {
        VersionUndefined = 0,
        /// <summary>
        /// DIS
        /// </summary>
        EhrGeneration1 = 1,
        /// <summary>
        /// PDS
        /// </summary>
        EhrGeneration2 = 2
    }
}
