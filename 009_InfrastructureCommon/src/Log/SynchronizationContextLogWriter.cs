/*
 * A log writer for synchronization-context entries, placed under the base folder in
 * "SynchronizationContext" and then a folder for the local date. Unlike its siblings, callers set
 * its switch directly.
 */
using System;
using System.IO;

namespace Infrastructure.Common.Log
{
    public class SynchronizationContextLogWriter : LogWriter
    {
        public SynchronizationContextLogWriter()
            : base()
        {
        }

        public SynchronizationContextLogWriter(string application)
            : base(application)
        {

        }

        protected override string Folder
        {
            get
            {
                return Path.Combine(base.Folder, "SynchronizationContext", DateTime.Now.ToString("yyyy-MM-dd"));
            }
        }

        public override bool EnableLog
        {
            // An auto-property that starts false, so this writer stays off until a caller sets
            // EnableLog to true.
            get;
            set;
        }
    }
}
