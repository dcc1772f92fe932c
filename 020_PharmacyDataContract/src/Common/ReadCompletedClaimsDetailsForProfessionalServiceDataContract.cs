/*
 * Asks for the completed claim details of one professional service, found by its unique id and
 * filtered by a conversion source.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Common
{
    [DataContract]
    public class ReadCompletedClaimsDetailsForProfessionalServiceDataContract
    {
        [DataMember]
        public ConversionSources ConversionSource { get; set; }

        [DataMember]
        public Guid ProfessionalServiceUniqueId { get; set; }
    }
}
