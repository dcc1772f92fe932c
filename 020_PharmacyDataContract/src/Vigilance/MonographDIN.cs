/*
 * Serializable wrapper around a single product identifier string.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Vigilance
{
   [DataContract]
   public class MonographDIN
   {
      [DataMember]
      public string ProductIdentifier { get; set; }
   }
}
