using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.Common.Exception
{
    /// <summary>
    /// The updates recorded in a database do not match the update scripts of the program.
    /// </summary>
    public class DatabaseVersionException : System.Exception
    {
        public DatabaseVersionException(string databaseName, List<Guid> missingDatabaseUpdates, Dictionary<Guid, DateTime> missingFromUpdatesDatabaseUpdates)
            : base(string.Format("The database {0} is not at the expected version: {1} update(s) not applied ({2}); {3} applied update(s) unknown to the program ({4}).",
                databaseName,
                missingDatabaseUpdates.Count, string.Join(", ", missingDatabaseUpdates),
                missingFromUpdatesDatabaseUpdates.Count, string.Join(", ", missingFromUpdatesDatabaseUpdates.Select(u => u.Key + " " + u.Value.ToString("s")))))
        {
            DatabaseName = databaseName;
            MissingDatabaseUpdates = missingDatabaseUpdates;
            MissingFromUpdatesDatabaseUpdates = missingFromUpdatesDatabaseUpdates;
        }

        public string DatabaseName { get; private set; }

        /// <summary>
        /// Update scripts that the database has not recorded.
        /// </summary>
        public List<Guid> MissingDatabaseUpdates { get; private set; }

        /// <summary>
        /// Updates recorded in the database (with their date) that no script lists.
        /// </summary>
        public Dictionary<Guid, DateTime> MissingFromUpdatesDatabaseUpdates { get; private set; }
    }
}
