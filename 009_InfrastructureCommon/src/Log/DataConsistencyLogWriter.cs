/*
 * Picks the folder and on/off switch for data-consistency logging. Entries go under the base
 * folder in a "DataConsistency" subfolder and one subfolder per local day. Logging is on only when
 * the EnableDataConsistencyLog application setting is true.
 */
using System;
using System.IO;

namespace Infrastructure.Common.Log
{
    public class DataConsistencyLogWriter : LogWriter
    {
        public DataConsistencyLogWriter()
            : base()
        {
        }

        public DataConsistencyLogWriter(string application)
            : base(application)
        {

        }

        protected override string Folder
        {
            get
            {
                // The date segment is rebuilt from local time on every read, so a read after
                // midnight gives the next day's folder.
                return Path.Combine(base.Folder, "DataConsistency", DateTime.Now.ToString("yyyy-MM-dd"));
            }
        }

        public override bool EnableLog
        {
            get { return Infrastructure.Common.Properties.Settings.Default.EnableDataConsistencyLog; }
        }
    }
}
