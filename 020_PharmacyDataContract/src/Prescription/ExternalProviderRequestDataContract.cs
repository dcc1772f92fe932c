/*
 * Serializable request carrying an array of external provider contracts alongside a separate array
 * of Guid identifiers.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.USS;
using Infrastructure.DataContract;


namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class ExternalProviderRequestDataContract
    {
        [DataMember]
        public ExternalProviderDataContract[] CompleteListExternalProviders { get; set; }

        /// <summary>
        /// Only Guids are held here, and nothing in this class ties them to entries of the complete
        /// list.
        /// </summary>
        [DataMember]
        public Guid[] PrescriptionExternalProviders { get; set; }


    }
}
