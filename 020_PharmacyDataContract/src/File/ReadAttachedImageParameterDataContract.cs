/*
 * Wraps an array of attached image descriptions so they travel as one parameter.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.File
{
    [DataContract]
    public class ReadAttachedImageParameterDataContract : DataContractBase
    {
        [DataMember]
        public AttachedImageDataContract[] AttachedImages { get; set; }
    }
}
