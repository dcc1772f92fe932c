/*
 * Turns a DSQ laboratory report reply into a DsqLaboratoryTestReport. The entry point walks
 * controlActEvent to its single subject and then to the clinical document metadata, which holds
 * the status code and a base64 CDA document wrapped in MIME-style header lines. The text is
 * cleaned of those headers, decoded as UTF-8 XML, and loaded into an XmlDocument. Separate XPath
 * readers then fill the report fields from the document, all sharing one namespace manager that
 * maps the hl7 prefix. GetAttributeValue is the null-tolerant attribute accessor the readers rely
 * on.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using Syrafen.Shared.Common;
using Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestReports;
using Syrafen.Shared.DSQ.BusinessObjects;

namespace Syrafen.Shared.DSQ.Labs
{
	public static class LaboratoryTestReportsExtension
	{
		/// <summary>
		/// A reply with no controlActEvent yields an empty report rather than an error.
		/// </summary>
		public static DsqLaboratoryTestReport ToDsqLaboratoryTestReport(this POCD_IN364001QC response)
		{
			var dsqLaboratoryTestReport = new DsqLaboratoryTestReport();

			POCD_IN364001QCQUQI_MT120006QCControlActEvent controlActEvent = response.controlActEvent;
			if (controlActEvent == null)
				return dsqLaboratoryTestReport;

			controlActEvent.subject.ReadTo(dsqLaboratoryTestReport);

			return dsqLaboratoryTestReport;
		}

		/// <summary>
		/// A null array leaves the report untouched, but a present array must hold exactly one
		/// subject: zero or several raise DsqException.
		/// </summary>
		public static void ReadTo(this POCD_IN364001QCQUQI_MT120006QCSubject2[] subjects, DsqLaboratoryTestReport dsqLaboratoryTestReport)
		{
			if (subjects != null)
			{
				if (subjects.Length == 0) throw new DsqException("No subject");
				if (subjects.Length > 1) throw new DsqException("More than one subject");
				subjects[0].ReadTo(dsqLaboratoryTestReport);
			}
		}

		public static void ReadTo(this POCD_IN364001QCQUQI_MT120006QCSubject2 subject, DsqLaboratoryTestReport dsqLaboratoryTestReport)
		{
			subject.ClinicalDocumentMessage.ReadTo(dsqLaboratoryTestReport);
		}

		public static void ReadTo(this POCD_MT000002QCClinicalDocumentMetadata clinicalDocumentMessage, DsqLaboratoryTestReport dsqLaboratoryTestReport)
		{
			if (clinicalDocumentMessage.statusCode != null)
			{
				dsqLaboratoryTestReport.StatutRequete = clinicalDocumentMessage.statusCode.code;
			}

			if (clinicalDocumentMessage.text != null)
			{
				// The text fragments are joined with spaces. This is harmless to decoding, because
				// Convert.FromBase64String ignores whitespace.
				string allBase64 = clinicalDocumentMessage.text.Text.Join(" ");

				// La partie MIME-Version est suivie d'un formattage non standard en base64 séparé par différentes string, on élimine ces éléments avant de faire un conversion en byte pour reformatter en XML
				string[] lines = allBase64.Replace("\r", "").Split('\n');
				// Only exact matches of these header lines and blank lines are dropped. A header
				// with any other wording survives and makes FromBase64String throw
				// FormatException.
				lines = lines.Where(s => s != "MIME-Version: 1.0" && s != "Content-Type: application/xml; charset=\"UTF-8\"" && s != "Content-Transfer-Encoding: base64" && s != "Content-Disposition: inline" && s != "Content-Description: CDA document" && s != "").ToArray();
				// For example, remaining lines "ABCD" and "EFGH" become "ABCDEFGH" before
				// decoding.
				allBase64 = lines.Join("");

				// La partie MIME-Version n'est pas conforme à la norme MIME et un message contenant une section de ce type ne peut généralement pas être accpeté par un lecteur JAXB ou une fonction sur .NET. Nous supprimons cette section avant de passer le document XML.
				allBase64 = Encoding.UTF8.GetString(Convert.FromBase64String(allBase64));

				var doc = new XmlDocument();
				// LoadXml throws XmlException if the decoded text is not well-formed XML.
				doc.LoadXml(allBase64);
				var ns = new XmlNamespaceManager(doc.NameTable);
				// CDA elements live in the urn:hl7-org:v3 namespace, so every XPath below must use
				// the hl7 prefix; unprefixed names would match nothing.
				ns.AddNamespace("hl7", "urn:hl7-org:v3");

				ReadClinicalDocument(doc, ns, dsqLaboratoryTestReport);
			}
		}

		/// <summary>
		/// Each reader writes its own report properties from the same document, so no reader
		/// depends on another's output.
		/// </summary>
		public static void ReadClinicalDocument(XmlDocument xmlDocument, XmlNamespaceManager ns, DsqLaboratoryTestReport dsqLaboratoryTestReport)
		{
			ReadIdRequete(xmlDocument, ns, dsqLaboratoryTestReport);
			ReadCode(xmlDocument, ns, dsqLaboratoryTestReport);
			ReadEffectiveTime(xmlDocument, ns, dsqLaboratoryTestReport);
			ReadDocuments(xmlDocument, ns, dsqLaboratoryTestReport);
			ReadOrganization(xmlDocument, ns, dsqLaboratoryTestReport);
			ReadPrescriber(xmlDocument, ns, dsqLaboratoryTestReport);
			ReadPrelevementDateTime(xmlDocument, ns, dsqLaboratoryTestReport);
		}

		public static void ReadIdRequete(XmlDocument xmlDocument, XmlNamespaceManager ns, DsqLaboratoryTestReport dsqLaboratoryTestReport)
		{
			// When no order id is found, GetAttributeValue returns null and IdRequete becomes null
			// rather than throwing.
			var xmlIdRequeteNode = xmlDocument.SelectSingleNode("//hl7:inFulfillmentOf/hl7:order[@classCode='ACT']/hl7:id", ns);
			dsqLaboratoryTestReport.IdRequete = xmlIdRequeteNode.GetAttributeValue("extension");
		}

		public static void ReadCode(XmlDocument xmlDocument, XmlNamespaceManager ns, DsqLaboratoryTestReport dsqLaboratoryTestReport)
		{
			if (xmlDocument.DocumentElement != null)
			{
				// Because the path starts with //, the search covers the whole document and
				// returns the first code element in document order.
				var xmlCodeNode = xmlDocument.DocumentElement.SelectSingleNode("//hl7:code", ns);
				dsqLaboratoryTestReport.Code = xmlCodeNode.GetAttributeValue("code");
				dsqLaboratoryTestReport.Description = xmlCodeNode.GetAttributeValue("displayName");
			}
		}

		public static void ReadEffectiveTime(XmlDocument xmlDocument, XmlNamespaceManager ns, DsqLaboratoryTestReport dsqLaboratoryTestReport)
		{
			if (xmlDocument.DocumentElement != null)
			{
				var xmlEffectiveTimeNode = xmlDocument.DocumentElement.SelectSingleNode("//hl7:effectiveTime", ns);
				// The first effectiveTime in document order is parsed; a missing node passes null
				// to DsqDateParser.Parse.
				dsqLaboratoryTestReport.EffectiveTime = DsqDateParser.Parse(xmlEffectiveTimeNode.GetAttributeValue("value"), false);
			}
		}

		public static void ReadDocuments(XmlDocument xmlDocument, XmlNamespaceManager ns, DsqLaboratoryTestReport dsqLaboratoryTestReport)
		{
			// An existing list is kept, so reading into the same report twice appends duplicate
			// documents.
			if (dsqLaboratoryTestReport.Documents == null) dsqLaboratoryTestReport.Documents = new System.Collections.Generic.List<DsqLaboratoryTestReportDocument>();

			// Only sections sitting directly under structuredBody/component are taken, one report
			// document per section, in document order.
			var xmlNodeList = xmlDocument.SelectNodes("//hl7:component/hl7:structuredBody/hl7:component/hl7:section", ns);

			if (xmlNodeList != null)
			{
				foreach (XmlNode node in xmlNodeList)
				{
					var dsqLaboratoryTestReportDocument = new DsqLaboratoryTestReportDocument();

					XmlNode titleNode = node.SelectSingleNode("hl7:title", ns);
					if (titleNode != null) dsqLaboratoryTestReportDocument.Title = titleNode.InnerText;

					XmlNode textNode = node.SelectSingleNode("hl7:text", ns);
					if (textNode != null)
					{
						// The media type is lowercased for comparison; a missing attribute stays
						// null through the ?. operator.
						dsqLaboratoryTestReportDocument.MediaType = textNode.GetAttributeValue("mediaType")?.ToLower();
						// InnerText concatenates all descendant text, so any markup inside text is
						// flattened.
						dsqLaboratoryTestReportDocument.Donnees = textNode.InnerText;
					}

					dsqLaboratoryTestReport.Documents.Add(dsqLaboratoryTestReportDocument);
				}
			}
		}

		public static void ReadOrganization(XmlDocument xmlDocument, XmlNamespaceManager ns, DsqLaboratoryTestReport dsqLaboratoryTestReport)
		{
			var xmlOrgNode = xmlDocument.SelectSingleNode("//hl7:custodian/hl7:assignedCustodian/hl7:representedCustodianOrganization/hl7:name", ns);

			if (xmlOrgNode != null)
			{
				dsqLaboratoryTestReport.LaboratoryName = xmlOrgNode.InnerText;
			}
		}

		public static void ReadPrescriber(XmlDocument xmlDocument, XmlNamespaceManager ns, DsqLaboratoryTestReport dsqLaboratoryTestReport)
		{
			// Only the first participant2 person name is used; the family element fills the last
			// name and given fills the first name.
			var xmlPrescriberNode = xmlDocument.SelectSingleNode("//hl7:participant2/hl7:associatedEntity/hl7:associatedPerson/hl7:name", ns);

			if (xmlPrescriberNode != null)
			{
				XmlNode firstNameNode = xmlPrescriberNode.SelectSingleNode("hl7:family", ns);
				if (firstNameNode != null) dsqLaboratoryTestReport.PrescriptorLastName = firstNameNode.InnerText;

				XmlNode lastNameNode = xmlPrescriberNode.SelectSingleNode("hl7:given", ns);
				if (lastNameNode != null) dsqLaboratoryTestReport.PrescriptorFirstName = lastNameNode.InnerText;
			}
		}

		public static void ReadPrelevementDateTime(XmlDocument xmlDocument, XmlNamespaceManager ns, DsqLaboratoryTestReport dsqLaboratoryTestReport)
		{
			var xmlPrelevementNode = xmlDocument.SelectSingleNode("//hl7:documentationOf/hl7:serviceEvent/hl7:effectiveTime/hl7:low", ns);
			var tmpDateTime = xmlPrelevementNode.GetAttributeValue("value");
			// A missing low element gives null here, which leaves DateHeurePrelevement at its
			// previous value.
			if (tmpDateTime != null)
			{
				dsqLaboratoryTestReport.DateHeurePrelevement = DsqDateParser.Parse(tmpDateTime, false);
			}
		}

		public static string GetAttributeValue(this XmlNode xmlNode, string attributeName)
		{
			// Returns null when the node is null, has no attribute collection, or lacks the
			// attribute, so callers can pass SelectSingleNode results straight in.
			return xmlNode?.Attributes?[attributeName]?.Value;
		}
	}
}
