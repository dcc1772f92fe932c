/*
 * Response holding a list of full Erar wrappers, plus the Exception member from
 * TorsaTroResponseBase.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroGetListERarResponseDataContract : TorsaTroResponseBase
    {
        /// <summary>
        /// The list starts empty rather than null. DataContractSerializer does not run this
        /// constructor, though, so a deserialized instance can still hold a null list.
        /// </summary>
        public TorsaTroGetListERarResponseDataContract() 
        {
            ListErar = new List<TorsaTroERarDataContract>();
        }

        [DataMember]
        public List<TorsaTroERarDataContract> ListErar { get; set; }
    }
}
