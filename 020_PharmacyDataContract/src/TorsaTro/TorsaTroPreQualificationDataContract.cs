/*
 * Bundles the parameter set and the product lists that together make up one pre-qualification
 * configuration.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroPreQualificationDataContract
    {
        [DataMember]
        public TorsaTroPreQualificationParametersDataContract TorsaTroPreQualificationParameters { get; set; }
        [DataMember]
        public TorsaTroPreQualificationProductsDataContract TorsaTroPreQualificationProducts { get; set; }
    }
}
