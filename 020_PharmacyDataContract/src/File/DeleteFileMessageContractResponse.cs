/*
 * Message body reporting whether a file delete succeeded.
 */
using System.ServiceModel;

namespace Pharmacy.DataContract.File
{
    [MessageContract]
    public class DeleteFileMessageContractResponse
    {
        [MessageBodyMember]
        public bool Success;
    }
}
