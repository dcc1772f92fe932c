/*
 * Result listing the detail lines of a prescription service that can still be updated, kept apart
 * from its balance-owing deliveries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.AR
{
	[DataContract]
	public class ReadUpdatableDetailsForPrescriptionServiceResultDataContract
	{
		[DataMember]
		public List<ARDetailDataContract> UpdatableDetails { get; set; }

		[DataMember]
		public List<ARDetailDataContract> BalanceOwingDeliveries { get; set; }
	}
}
