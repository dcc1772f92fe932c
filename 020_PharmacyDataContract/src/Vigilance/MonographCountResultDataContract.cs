/*
 * Serializable result that maps each monograph type to a count. The dictionary is not initialized,
 * so it is null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Vigilance.Enum;

namespace Pharmacy.DataContract.Vigilance
{
   [DataContract]
   public class MonographCountResultDataContract : DataContractBase
   {
      [DataMember]
      public Dictionary<MonographType, int> MonographCount { get; set; }
   }
}
