/*
 * A log writer whose subfolder name and on/off switch are supplied by the caller. Files go under
 * the base folder, then the log name, then the local date as yyyy-MM-dd. Whether logging is on is
 * asked once per instance through a callback and then cached.
 */
using System;
using System.IO;

namespace Infrastructure.Common.Log
{
    public class GenericFileLogWriter : LogWriter
    {
        /// <summary>
        /// Null until EnableLog is first read, then holds the cached answer.
        /// </summary>
        private bool? _enableLog = null;
        private Func<bool> _checkLogActivation;
        string _logName;
        public GenericFileLogWriter(string logName, Func<bool> checklogActivation) : base(logName)
        {
            _logName = logName;
            _checkLogActivation = checklogActivation;
        }

        protected override string Folder
        {
            get
            {
                return Path.Combine(base.Folder, this._logName, DateTime.Now.ToString("yyyy-MM-dd"));
            }
        }

        public override bool EnableLog
        {
            get
            {
                if (!_enableLog.HasValue)
                {
                    if (this._checkLogActivation != null)
                    {
                        // If the callback throws, nothing is cached and the next read calls it
                        // again.
                        _enableLog = this._checkLogActivation();
                    }
                    else
                    {
                        // A missing callback means logging stays off for this instance.
                        _enableLog = false;
                    }

                }
                return _enableLog.Value;
            }
        }
    }
}
