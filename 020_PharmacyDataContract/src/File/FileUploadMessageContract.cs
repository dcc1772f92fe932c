/*
 * Upload request: the transfer metadata goes in a must-understand header and the file bytes form
 * the streamed message body.
 */
using System.IO;
using System.ServiceModel;

namespace Pharmacy.DataContract.File
{
    [MessageContract]
    public class FileUploadMessageContract
    {
        [MessageHeader(MustUnderstand = true)]
        public FileTransfertInfoDataContract FileTransfertInfoDataContract;

        [MessageBodyMember]
        public Stream FileData;
    }
}
