/*
 * Builds and sends a laboratory test report query to the DSQ web service and returns the report
 * payload from the reply. GetLaboratoryTestReportsAsync sets up an HTTPS client that presents a
 * client certificate and attaches a context-aware endpoint behavior. It then sends the message
 * built by GenereInfoEntree. That builder fills a fixed-shape request from the DsqContext:
 * patient, professional, office and application identity. The caller supplies the document type
 * code and the clinical document identifier pair. GetHealthCareProvider supplies the optional
 * permit block for the author.
 */
using System;
using System.Threading.Tasks;
using System.ServiceModel;
using Syrafen.Shared.Common;
using Syrafen.Shared.DSQ.MessageHelper;
using Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestReports;
using static Syrafen.Shared.DSQ.MessageHelper.Signature;



namespace Syrafen.Shared.DSQ.Labs
{
	public class LaboratoryTestReports
	{
		public static async Task<POCD_IN364001QC> GetLaboratoryTestReportsAsync(DsqContext context, string code, string rootIdClinicalDocumentIdentifier, string clinicalDocumentIdentifier)
		{
			// The service path is appended directly to DsqSettings.DsqWsBaseUrl, so the base URL
			// must end with a separator.
			var endPoint = new EndpointAddress(DsqSettings.DsqWsBaseUrl + "CDAR2/1.0/LABORATOIRE_GET_CDA/QUERYLABORATORYTESTREPORTS/ReceptionService.svc");
			// Transport mode means HTTPS, and the Certificate credential type below makes the
			// channel present DSQCertificate.ObjectCertificate during the TLS handshake.
			var binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
			binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
			// 64 * 1024 * 1024 = 67,108,864 bytes; a larger reply is rejected by WCF.
			binding.MaxReceivedMessageSize = 64 * 1024 * 1024; // Force max msg a 64MB (default is 65KB)
			using (var client = new QueryLaboratoryTestReports_IClient(binding, endPoint))
			{
				// BASIC_HTTP_BINDING certificat client
				if (client.ClientCredentials == null) throw new DsqException("client.ClientCredentials is null");
				// The certificate must be assigned before the first call opens the channel, since
				// WCF credentials cannot be changed once it is open.
				client.ClientCredentials.ClientCertificate.Certificate = DSQCertificate.ObjectCertificate;

				// The behavior is registered before the call so it takes part in this request, and
				// it receives the same context used to build the message.
				client.Endpoint.EndpointBehaviors.Add(new DsqEndpointBehavior(InteractionsDsq.DL_POLB_IN364000QC_QueryLaboratoryTestReports, context));
				QueryLaboratoryTestReportsResponse response = await client.QueryLaboratoryTestReportsAsync(GenereInfoEntree(context, code, rootIdClinicalDocumentIdentifier, clinicalDocumentIdentifier));
				return response.POCD_IN354001QCResponse.Item;
			}
		}

		public static POCD_IN354001QC GenereInfoEntree(DsqContext context, string code, string rootIdClinicalDocumentIdentifier, string clinicalDocumentIdentifier)
		{
			// The same GUID serves as both the message id and queryByParameter.queryId, so the two
			// always match within one request.
			var queryId = Guid.NewGuid().ToString("D");
			// Computed once so creationTime and the author time carry the identical UTC timestamp:
			// 14 digits followed by a literal +0000 offset.
			var dsqDate = DateTime.UtcNow.Format("yyyyMMddHHmmss") + "+0000";
			var poc = new POCD_IN354001QC
			{
				id = new II { root = queryId },
				creationTime = new TS { value = dsqDate },
				responseModeCode = new CS { nullFlavor = NullFlavor.NI, nullFlavorSpecified = true },
				versionCode = new CS { code = "V3-2008N" },
				interactionId = new WebServices.QueryLaboratoryTestReports.II { root = "2.16.840.1.113883.1.6", extension = "POCD_IN354001QC", displayable = true, displayableSpecified = true, use = "BUS" },
				profileId = new[] { new WebServices.QueryLaboratoryTestReports.II { root = "2.16.840.1.113883.2.20.2", extension = "R0204.02", use = "BUS" } },
				processingCode = new CS { code = DsqSettings.DsqProcessingCodeShort },
				processingModeCode = new CS { code = "T" },
				acceptAckCode = new CS { code = "AL" },
				receiver = new MCCI_MT002100CAReceiver
				{
					typeCode = "RCV",
					telecom = new TEL { nullFlavor = NullFlavor.NI, nullFlavorSpecified = true },
					device = new MCCI_MT002100CADevice2
					{
						id = new II { root = "2.16.124.10.101.1.60.5.9.170", use = "BUS", extension = DsqSettings.DsqEnvironment }
					}
				},
				sender = new MCCI_MT002100CASender
				{
					typeCode = "SND",
					telecom = new TEL { nullFlavor = NullFlavor.NI, nullFlavorSpecified = true },
					device = new MCCI_MT002100CADevice1
					{
						id = new II { root = context.Produit.Root, extension = context.Produit.NomApplicationCourt, use = "BUS" },
						name = new ST { Text = new[] { context.Produit.NomApplicationLong } }
					}
				},
				controlActEvent = new POCD_IN354001QCQUQI_MT020000QCControlActEvent()
				{
					id = new II { root = context.Produit.Root, extension = Guid.NewGuid().ToString("D"), use = "BUS" },
					code = new CV { code = "POCD_TE000002QC", codeSystem = "2.16.840.1.113883.1.18" },
					statusCode = new CS { code = "completed" },
					languageCode = new CE { code = CultureInfos.Choose("fra", "eng"), codeSystem = "2.16.840.1.113883.6.121" },
					recordTarget = new QUQI_MT020000QCRecordTarget
					{
						contextControlCodeSpecified = true,
						contextControlCode = ContextControl.AP,
						Item = new COCT_MT050202CAPatient
						{
							id = new[] { new II { root = "2.16.840.1.113883.4.56", extension = context.Patient.Niu, use = "BUS", displayable = true, displayableSpecified = true } },
							patientPerson = new COCT_MT050202CAPerson
							{
								name = new PN { Items = new ENXP[] { new enfamily { Text = new[] { context.Patient.Nom } }, new engiven { Text = new[] { context.Patient.Prenom } } } },
								administrativeGenderCode = new CV { nullFlavor = NullFlavor.NI, nullFlavorSpecified = true },
								birthTime = new TS { nullFlavor = NullFlavor.NI, nullFlavorSpecified = true }
							}
						}
					},
					author = new QUQI_MT020000QCAuthor
					{
						contextControlCodeSpecified = true,
						contextControlCode = ContextControl.AP,
						time = new TS { value = dsqDate },
						Item = new COCT_MT090102CAAssignedEntity
						{
							classCode = "ASSIGNED",
							id = new[] { new II { root = "2.16.840.1.113883.4.277", extension = context.Professionnel.Niu, use = "BUS", displayable = true, displayableSpecified = true } },
							assignedPerson = new COCT_MT090102CAPerson
							{
								name = new PN { Items = new ENXP[] { new enfamily { Text = new[] { context.Professionnel.Nom } }, new engiven { Text = new[] { context.Professionnel.Prenom } } } },
								asHealthCareProvider = GetHealthCareProvider(context)
							}
						}
					},
					location = new QUQI_MT020000QCLocation
					{
						serviceDeliveryLocation = new COCT_MT240002CAServiceDeliveryLocation
						{
							id = new II{root = "2.16.840.1.113883.4.273", extension = context.Bureau.Niu, displayable = true, displayableSpecified = true, use = "BUS"},
							location = new COCT_MT240002CAPlace { name = new ST { Text = new[] { context.Bureau.Nom } } }
						}
					},
					queryByParameter = new POCD_IN354001QCQUQI_MT020000QCQueryByParameter
					{
						queryId = new II{root = queryId},
						parameterList = new POCD_MT000005QCParameterList2
						{
							clinicalDocumentIdentifier = new POCD_MT000005QCClinicalDocumentIdentifier
							{
								value = new II { root = rootIdClinicalDocumentIdentifier, use = "BUS", extension = clinicalDocumentIdentifier }
							},
							clinicalDocumentType = new[]
							{
								new POCD_MT000005QCClinicalDocumentType
								{
									// The caller's code becomes the requested clinical document
									// type; the document identifier and the patient NIU above
									// complete the query parameters.
									value = new CD { code = code, codeSystem = "2.16.840.1.113883.2.20.3.82" }
								}
							},
							patientId = new POCD_MT000005QCPatientId
							{
								value = new II { root = "2.16.840.1.113883.4.56", use="BUS", extension = context.Patient.Niu  }
							}
						}
					}
				}
			};

			return poc;
		}

		/// <summary>
		/// Returns a provider whose id takes its root from TypeNumeroPermis and its extension from
		/// NoPermis; otherwise it returns null, which leaves asHealthCareProvider unset in the
		/// author block.
		/// </summary>
		private static COCT_MT090102CAHealthCareProvider GetHealthCareProvider(DsqContext context)
		{
			// HealthCareProvider est optionnel, le mettre à NULL si le code du permis n'est pas présent
			if (!string.IsNullOrEmpty(context.Professionnel.NoPermis))
			{
				// A whitespace-only NoPermis passes the IsNullOrEmpty test and still produces a
				// provider element.
				return new COCT_MT090102CAHealthCareProvider { id = new II { root = context.Professionnel.TypeNumeroPermis, extension = context.Professionnel.NoPermis, use = "BUS", displayable = true, displayableSpecified = true } };
			}
			return null;
		}

	}
}
