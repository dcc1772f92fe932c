/*
 * Error payload whose Type and Description are data members; InternalDescription and
 * PersonalizedException lack DataMember, so data-contract serialization leaves them out.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Error
{
    [Serializable]
    [DataContract]
    public class JalsavanError
    {
        [DataMember]
        public eErrorCodes Type { get; set; }

        [DataMember]
        public string Description { get; set; }

        public string InternalDescription { get; set; }

        public Exception PersonalizedException { get; set; }
    }
}
