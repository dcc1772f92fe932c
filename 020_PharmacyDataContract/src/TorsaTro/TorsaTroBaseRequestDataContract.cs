/*
 * Holds the establishment, credential, web service URL, user info and time zone that every
 * TorsaTro request deriving from it carries along with its own members.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Message;

namespace Pharmacy.DataContract.TorsaTro
{
	[DataContract]
	public class TorsaTroBaseRequestDataContract : BaseTorsaTroRequest
	{
		public TorsaTroBaseRequestDataContract()
		{
		}

		/// <summary>
		/// The body sets nothing, so whatever is taken from toCopy depends only on the
		/// BaseTorsaTroRequest constructor.
		/// </summary>
		public TorsaTroBaseRequestDataContract(DataContractBase toCopy) : base(toCopy)
		{

		}

		[DataMember]
		public EstablishmentDataContract Establishment { get; set; }

		[DataMember]
		public TenantThirdPartyConfigurationDataContract Credential { get; set; }

		[DataMember]
		public string WebServiceUrl { get; set; }

		[DataMember]
		public TorsaTroUserInfoDataContract UserInfo { get; set; }

		/// <summary>
		/// XmlIgnore keeps TimeZoneInfo out of XmlSerializer output, while DataMember still
		/// includes it in data contract serialization.
		/// </summary>
		[DataMember]
		[System.Xml.Serialization.XmlIgnore]
		public TimeZoneInfo TimeZoneInfo { get; set; }
	}
}
