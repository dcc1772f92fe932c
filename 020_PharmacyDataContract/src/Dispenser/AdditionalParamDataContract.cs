/*
 * Abstract base for device-specific extra parameters that carry the establishment name, address,
 * phone and index. The KnownType and XmlInclude attributes let both the data contract serializer
 * and the XML serializer handle the Pacmed and SynMed subclasses wherever this base type is
 * declared. One such place is DispenserRemoteRequestParamDataContract.AdditionalParam.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Dispenser
{
	[KnownType(typeof(PacmedAdditionalParamDataContract))]
	[XmlInclude(typeof(PacmedAdditionalParamDataContract))]
	[KnownType(typeof(SynMedAdditionalParamDataContract))]
	[XmlInclude(typeof(SynMedAdditionalParamDataContract))]
	[DataContract]
	public abstract class AdditionalParamDataContract : DataContractBase
	{
		[DataMember]
		public string EstablishmentName { get; set; }

		[DataMember]
		public string EstablishmentAddress { get; set; }

		[DataMember]
		public string EstablishmentPhone { get; set; }

		[DataMember]
		public string EstablishmentIndex { get; set; }
	}
}
