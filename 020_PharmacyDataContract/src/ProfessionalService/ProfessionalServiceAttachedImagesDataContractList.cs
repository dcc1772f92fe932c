/*
 * Wrapper contract carrying an array of attached-image contracts, so several records' images
 * travel in a single message.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.ProfessionalService
{
    [DataContract]
    public class ProfessionalServiceAttachedImagesDataContractList : DataContractBase
    {
       [DataMember]
       public ProfessionalServiceAttachedImagesDataContract[] AttachedImagesDataContracts { get; set; }
    }
}
