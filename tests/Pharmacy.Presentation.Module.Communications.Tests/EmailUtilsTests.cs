using Infrastructure.DataContract.Messaging.MailDataContract;
using Pharmacy.Presentation.Module.Communications.Utils;
using Xunit;

namespace Pharmacy.Presentation.Module.Communications.Tests
{
    public class EmailUtilsTests
    {
        [Fact]
        public void AStoredDraftKeepsItsAttachmentsInAnyOrderButNotWhenOneIsMissing()
        {
            var first = new AttachmentDataContract(new byte[] { 1 }) { AttachmentId = 1, Name = "a.pdf" };
            var second = new AttachmentDataContract(new byte[] { 2 }) { AttachmentId = 2, Name = "b.pdf" };

            Assert.True(EmailUtils.AreAttachmentsEquivalent(new[] { first, second }, new[] { second, first }));
            Assert.False(EmailUtils.AreAttachmentsEquivalent(new[] { first, second }, new[] { first }));
            Assert.True(EmailUtils.AreAttachmentsEquivalent(null, new AttachmentDataContract[0]));
        }
    }
}
