/*
 * Base for the response readers. Read checks the message's Version element against the single
 * supported value before handing the text to the subclass's DoRead, so no subclass sees a message
 * of another version.
 */
using Pharmacy.Dispensing.Parata.Constants;
using Pharmacy.Dispensing.Parata.Utilities;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Pharmacy.Dispensing.Parata.Readers
{
    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public abstract class ParataReaderBase<TDataContract> : Base.ResponseReaderBase<TDataContract>
    {
        public const string Version = "6.6";

        protected abstract string MessageType { get; }

        public override TDataContract Read(string message)
        {
            string version = ParataResponseHelper.GetVersion(message);
            // A message with no Version element, or with a root other than ParataRds_Msg, gives a
            // null version and is rejected as well.
            if (version != Version)
            {
                throw new NotSupportedException(string.Format("Unsupported version {0}. Expecting version {1}", version, Version));
            }

            return DoRead(message);
        }
    }
}
