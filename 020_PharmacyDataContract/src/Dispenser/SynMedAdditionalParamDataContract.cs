/*
 * SynMed extra parameters: packaging format, pharmacy accreditation, Guid-keyed output numbers and
 * output unique ids, pharmacists, UrlMar and IsElectronicMar, on top of the inherited
 * establishment fields. The base class's KnownType and XmlInclude attributes make it serializable
 * wherever AdditionalParamDataContract is declared.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.CompliancePack;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class SynMedAdditionalParamDataContract : AdditionalParamDataContract
	{
		[DataMember]
		public SupportedSynMedPackagingType FormatType { get; set; }

		[DataMember]
		public string PharmacyAccreditation { get; set; }

		[DataMember]
		public Dictionary<Guid, OutputNumber[]> OutputNumbers { get; set; }

		[DataMember]
		public Dictionary<Guid, Guid[]> OutputUniqueIds { get; set; }

		[DataMember]
		public HealthProfessionalDataContract[] Pharmacists { get; set; }

		[DataMember]
		public string UrlMar { get; set; }

		[DataMember]
		public bool IsElectronicMar { get; set; }
	}
}
