using System.CodeDom.Compiler;
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;
using Syrafen.Shared.Common;
using System.ServiceModel;

namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestReports
{
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace="urn:hl7-org:v3")]
	[GeneratedCode("svcutil", "4.0.30319.18020")]
	public class POCD_IN354001QC : POCD_IN354001QCMCCI_MT002100CAMessage
	{
		private string iTSVersionField;
		public POCD_IN354001QC()
		{
			this.iTSVersionField = "XML_1.0";
		}

		[XmlAttribute()]
		public string ITSVersion
		{
			get{return this.iTSVersionField;}
			set{this.iTSVersionField = value;}
		}
	}
}
