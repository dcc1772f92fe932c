namespace Eltarel.Common
{
    /// <summary>
    /// The signed-in worker of the running application: the forms send its id and cookie with
    /// their stored procedures and show its name. Null until a worker logs in.
    /// </summary>
    public static class ApplicationEvents
    {
        /// <summary>
        /// Id of the signed-in worker (tinyint in the database).
        /// </summary>
        public static byte? WorkerId { get; set; }

        /// <summary>
        /// Name of the signed-in worker.
        /// </summary>
        public static string Worker { get; set; }

        /// <summary>
        /// Session cookie the database gave at login.
        /// </summary>
        public static long? Cookie { get; set; }
    }
}
