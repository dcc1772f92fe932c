/*
 * Holds one DUR exchange for a patient: an analysis input string, the DUR alerts, a return code,
 * an HTML payload and an offline flag.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.DUR
{
	[DataContract]
	public class DURDataContract: DataContractBase
	{
        [DataMember]
        public bool IsDurOffline { get; set; }

        [DataMember]
        public string HtmlPayload { get; set; }

        [DataMember]
		public Guid PatientUniqueId { get; set; }

		[DataMember]
		public string AnalysisInput { get; set; }

		[DataMember]
		public DURAlertsInfoContract DURAlerts { get; set; }

		[DataMember]
        public DURReturnCode ReturnCode { get; set; }

        /// <summary>
        /// This property has no DataMember attribute, so the data contract serializer skips it.
        /// After deserialization it stays at its default of false.
        /// </summary>
        public bool IsPartialDurRequested { get; set; }
    }
}
