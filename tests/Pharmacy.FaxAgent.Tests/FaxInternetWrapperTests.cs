using System;
using System.Collections.Generic;
using Infrastructure.Common.Security;
using Infrastructure.DataContract.Enum;
using Pharmacy.FaxAgent.Fax;
using Xunit;

namespace Pharmacy.FaxAgent.Tests
{
    /// <summary>
    /// The internet fax wrapper against the Concord inbound web service on 127.0.0.1 (its URL is
    /// the configured inbound URL).
    /// </summary>
    public class FaxInternetWrapperTests
    {
        [Fact]
        public void GetIncommingFaxes_FromConcord_ReadsTheInboundItemsThenRemovesThem()
        {
            const string Envelope = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>{0}</s:Body></s:Envelope>";
            const string Service = "https://iws.concordfax.com/InboundWS/";
            var answers = new Dictionary<string, string>
            {
                { Service + "GetInboundItemList", string.Format(Envelope, "<GetInboundItemListResponse xmlns=\"InboundWS\"><GetInboundItemListResult>" +
                    "<InboundItemIDs xmlns=\"" + Service + "\"><string>A1</string></InboundItemIDs><Success xmlns=\"" + Service + "\">true</Success>" +
                    "</GetInboundItemListResult></GetInboundItemListResponse>") },
                { Service + "GetInboundItemsByIDEx", string.Format(Envelope, "<GetInboundItemsByIDExResponse xmlns=\"InboundWS\"><GetInboundItemsByIDExResult>" +
                    "<InboundItems xmlns=\"" + Service + "\"><InboundItemEx><ItemID>A1</ItemID><CallerID>5145551234</CallerID>" +
                    "<ReceivedDate>2026-12-13T10:00:00Z</ReceivedDate><Document><FileData>AQID</FileData></Document></InboundItemEx></InboundItems>" +
                    "<Success xmlns=\"" + Service + "\">true</Success></GetInboundItemsByIDExResult></GetInboundItemsByIDExResponse>") },
                { Service + "RemoveInboundItemsByID", string.Format(Envelope, "<RemoveInboundItemsByIDResponse xmlns=\"InboundWS\"><RemoveInboundItemsByIDResult>" +
                    "<Success xmlns=\"" + Service + "\">true</Success></RemoveInboundItemsByIDResult></RemoveInboundItemsByIDResponse>") }
            };

            using (var provider = new LoopbackFaxProvider(answers))
            {
                var wrapper = new FaxInternetWrapper((e, c) => { }, "account", StrongPasswordEncrypter.Encrypt("secret"),
                    "http://127.0.0.1:1/", string.Empty, string.Empty, string.Empty, FaxType.ConcordFax, inFaxUrl: provider.Url);

                var fax = Assert.Single(wrapper.GetIncommingFaxes());

                Assert.Equal("A1", fax.FaxId);
                Assert.Equal("514 555-1234", fax.FromName);
                Assert.Equal("INBOX", fax.Folder);
                Assert.Equal("AQID", fax.Body);
                Assert.Equal(new DateTime(2026, 12, 13, 10, 0, 0, DateTimeKind.Utc), fax.SentDate.Value.ToUniversalTime());
                Assert.True(provider.Requests.TryTake(out var list, TimeSpan.FromSeconds(5)));
                Assert.Contains(">account<", list["body"]);
                Assert.Contains(">secret<", list["body"]);
                Assert.True(provider.Requests.TryTake(out var read, TimeSpan.FromSeconds(5)));
                Assert.Equal(Service + "GetInboundItemsByIDEx", read["action"]);
                Assert.True(provider.Requests.TryTake(out var remove, TimeSpan.FromSeconds(5)));
                Assert.Equal(Service + "RemoveInboundItemsByID", remove["action"]);
                Assert.Contains(">A1<", remove["body"]);
            }
        }
    }
}
