/*
 * Pairs the last prescription services of the source and destination sides of a merge preparation
 * so both can be serialized together.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	public class PrescriptionPreMergeDataContract : DataContractBase
	{
        /// <summary>
        /// Leaves both sides null, to be filled in later through the setters.
        /// </summary>
        public PrescriptionPreMergeDataContract() {}

        /// <summary>
        /// Stores the two arguments as given, without copying them and without checking for null,
        /// so the caller's objects become the contract's members.
        /// </summary>
        public PrescriptionPreMergeDataContract(LastPrescriptionServicesDataContract sourceLastPrescriptionServices, LastPrescriptionServicesDataContract destinationLastPrescriptionServices)
        {
            SourceLastPrescriptionServices = sourceLastPrescriptionServices;
            DestinationLastPrescriptionServices = destinationLastPrescriptionServices;
        }

        [DataMember]
		public LastPrescriptionServicesDataContract SourceLastPrescriptionServices { get; set; }

        [DataMember]
        public LastPrescriptionServicesDataContract DestinationLastPrescriptionServices { get; set; }
	}
}
