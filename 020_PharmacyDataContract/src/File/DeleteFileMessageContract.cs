/*
 * Message asking for the file with this unique id to be deleted.
 */
using System;
using System.ServiceModel;

namespace Pharmacy.DataContract.File
{
    [MessageContract]
    public class DeleteFileMessageContract
    {
        [MessageBodyMember]
        public Guid UniqueId;
    }
}
