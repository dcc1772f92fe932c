/*
 * Gives the ACK, NAK and EVENT readers a MessageType name. Read just forwards the raw XML to the
 * subclass's DoRead.
 */
using Pharmacy.Dispensing.Base;
using System;

namespace Pharmacy.Dispensing.ScriptPro.Readers
{
    public abstract class ScriptProReaderBase<TDataContract> : ResponseReaderBase<TDataContract>
    {
        protected abstract String MessageType { get; }

        public override TDataContract Read(string message)
        {
            return DoRead(message);
        }
    }
}
