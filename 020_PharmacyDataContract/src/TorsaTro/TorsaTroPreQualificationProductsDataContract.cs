/*
 * Three string arrays for included forms, indivisible forms and excluded DINs; an array missing
 * from the message stays null after deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroPreQualificationProductsDataContract
    {
        [DataMember]
        public String[] IncludedForms { get; set; }

        [DataMember]
        public String[] IndivisibleForms { get; set; }

        [DataMember]
        public String[] ExcludedDins { get; set; }
    }
}
