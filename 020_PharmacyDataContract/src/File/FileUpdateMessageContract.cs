/*
 * Update request: the metadata goes in a must-understand header and the file bytes form the
 * streamed message body.
 */
using System.IO;
using System.ServiceModel;

namespace Pharmacy.DataContract.File
{
    [MessageContract]
    public class FileUpdateMessageContract
    {
        [MessageHeader(MustUnderstand = true)]
        public FileModificationInfoDataContract FileModificationInfoDataContract;

        [MessageBodyMember]
        public Stream FileData;
    }
}
