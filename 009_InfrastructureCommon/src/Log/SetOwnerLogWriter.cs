/*
 * Picks the folder and on/off switch for set-owner logging. Entries go under the base folder in
 * "SetOwner" and one subfolder per local day. Logging follows the EnableWFCommandLog application
 * setting, which is read on every check.
 */
using System;
using System.IO;

namespace Infrastructure.Common.Log
{
    public class SetOwnerLogWriter : LogWriter
    {
        public SetOwnerLogWriter()
            : base()
        {
        }

        public SetOwnerLogWriter(string application)
            : base(application)
        {

        }

        protected override string Folder
        {
            get
            {
                // The local date is recomputed on each read, so the folder changes when the day
                // does.
                return Path.Combine(base.Folder, "SetOwner", DateTime.Now.ToString("yyyy-MM-dd"));
            }
        }

        public override bool EnableLog
        {
            get { return Infrastructure.Common.Properties.Settings.Default.EnableWFCommandLog; }
        }
    }
}
