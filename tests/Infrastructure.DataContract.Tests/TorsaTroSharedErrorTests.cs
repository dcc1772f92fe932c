using Infrastructure.DataContract.TorsaTro.Proxy;
using Xunit;
using Consent = Infrastructure.DataContract.TorsaTro.Proxy.Consent;
using Request = Infrastructure.DataContract.TorsaTro.Proxy.Request;
using Session = Infrastructure.DataContract.TorsaTro.Proxy.Session;

namespace Infrastructure.DataContract.Tests
{
    /// <summary>
    /// The fault and the token of each TorsaTro service area brought to one shape, and the token
    /// handed on to another area.
    /// </summary>
    public class TorsaTroSharedErrorTests
    {
        [Fact]
        public void ServiceFault_BecomesSharedError_AndItsTokenServesAnotherArea()
        {
            var token = new byte[] { 1, 2, 3 };
            var fault = new Consent.Error
            {
                UserToken = new Consent.UserToken { Token = token },
                Type = Consent.ErrorCodes.eSessionExpired,
                InternalErrorCode = 42,
                InternalDescription = "session expired"
            };

            SharedError shared = fault;

            Assert.Equal(8, shared.Type);
            Assert.Equal(42, shared.InternalErrorCode);
            Assert.Equal("session expired", shared.InternalDescription);
            Assert.False(shared.UserToken.IsExpired);

            // The next call, in another area, carries the very same bytes.
            Request.UserToken next = shared.UserToken;
            Assert.Same(token, next.Token);
        }

        [Fact]
        public void MissingFaultOrToken_StaysNull()
        {
            SharedError shared = (TorsaTro.Proxy.Session.Error)null;
            TorsaTro.Proxy.Session.UserToken token = (SharedUserToken)null;

            Assert.Null(shared);
            Assert.Null(token);
        }
    }
}
