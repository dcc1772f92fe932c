/*
 * Message asking for the data of the file with this unique id.
 */
using System;
using System.ServiceModel;

namespace Pharmacy.DataContract.File
{
    [MessageContract]
    public class ReadFileDataMessageContract
    {
        [MessageBodyMember]
        public Guid UniqueId;
    }
}
