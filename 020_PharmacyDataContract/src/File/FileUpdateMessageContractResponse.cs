/*
 * Message body reporting whether a file update succeeded.
 */
using System.ServiceModel;

namespace Pharmacy.DataContract.File
{
    [MessageContract]
    public class FileUpdateMessageContractResponse
    {
        [MessageBodyMember]
        public bool Success;
    }
}
