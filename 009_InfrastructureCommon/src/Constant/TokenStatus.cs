/*
 * Holds the WS-Trust status URIs that report a validated token as valid or invalid.
 */
#region

using System;

#endregion

namespace Infrastructure.Common.Constant
{
    public class TokenStatus
    {
        public const String ValidateOk = "http://docs.oasis-open.org/ws-sx/ws-trust/200512/status/valid";
        public const String ValidateInvalid = "http://docs.oasis-open.org/ws-sx/ws-trust/200512/status/invalid";
    }
}
