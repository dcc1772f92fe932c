namespace Pharmacy.Common.Tests
{
    using System.Collections.ObjectModel;
    using Infrastructure.DataContract.Messaging.MailDataContract;
    using Pharmacy.Common.Helper;
    using Xunit;

    /// <summary>
    /// The checks on a new fax attachment against the attachments already added.
    /// </summary>
    public class MessagingHelperTests
    {
        [Fact]
        public void ValidateNewAttachment_ANewAttachmentWithoutContentYetCountsAsZero()
        {
            var current = new ObservableCollection<object> { new AttachmentDataContract(new byte[] { 1, 2, 3 }) { Name = "first.pdf" } };
            var added = new AttachmentDataContract((byte[])null) { Name = "second.pdf" };

            Assert.Equal(MessagingHelper.NewAttachmentValidationResult.Valid, MessagingHelper.ValidateNewAttachment(current, added, 3));
        }
    }
}
