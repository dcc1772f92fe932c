using System.IO;
using CommonServiceLocator;
using Infrastructure.DataContract.Messaging;
using Infrastructure.Proxy;

namespace Pharmacy.Presentation.Module.Communications.Controllers
{
    /// <summary>
    /// The content of a stored message attachment, read once from the messaging stream service.
    /// </summary>
    public class AttachmentStream : MemoryStream
    {
        #region Constructors

        public AttachmentStream(long attachmentId)
            : base(ReadAttachment(attachmentId), false)
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reads the attachment's bytes from the server.
        /// </summary>
        private static byte[] ReadAttachment(long attachmentId)
        {
            var response = ServiceLocator.Current.GetInstance<IMessagingStreamServiceSimpleClient>()
                .GetAttachment(new GetAttachmentRequest { AttachmentId = attachmentId });
            return response.Attachment.ContentStream;
        }

        #endregion
    }
}
