/*
 * Returns the links of one file; here the file is named by a Guid, not by a numeric id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.File
{
    [DataContract]
    public class FileLinksDataContractResponse
    {
        [DataMember]
        public Guid FileInfoId { get; set; }

        [DataMember]
        public List<FileLinkDataContract> Links { get; set; }
    }
}
