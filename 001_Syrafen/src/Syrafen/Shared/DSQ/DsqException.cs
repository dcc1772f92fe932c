/*
 * Base exception for this area, which carries a message, plus a subclass whose text comes from the
 * Messages resource.
 */
using System;

namespace Syrafen.Shared.DSQ
{
    public class DsqException : Exception
    {
        public DsqException(string message) : base(message)
        {
        }
    }
    public class DsqNiuNonValideException : DsqException
    {
        public DsqNiuNonValideException() : base(Messages.dsq_niu_non_valide) { }
    }
}
