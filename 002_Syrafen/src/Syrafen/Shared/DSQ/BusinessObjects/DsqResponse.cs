/*
 * Base class of DSQ responses, giving each an Exception property.
 */
using System;

namespace Syrafen.Shared.DSQ.BusinessObjects
{
    public class DsqResponse
    {
        public Exception Exception { get; set; }
    }
}
