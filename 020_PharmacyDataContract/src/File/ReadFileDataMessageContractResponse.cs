/*
 * File read reply: the transfer metadata goes in a must-understand header and the bytes form a
 * memory stream body.
 */
using System.IO;
using System.ServiceModel;

namespace Pharmacy.DataContract.File
{
    [MessageContract]
    public class ReadFileDataMessageContractResponse
    {
        [MessageHeader(MustUnderstand = true)]
        public FileTransfertInfoDataContract FileTransfertInfoDataContract;

        [MessageBodyMember]
        public MemoryStream FileData;
    }
}
