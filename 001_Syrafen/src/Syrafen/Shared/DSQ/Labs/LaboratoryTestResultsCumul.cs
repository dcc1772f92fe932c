/*
 * Queries a SOAP service for a patient's cumulative laboratory results within a specimen
 * collection date range, and returns the raw reply with its query id and result counts.
 * GetLaboratoryTestResultsCumulAsync sets up an HTTPS binding with a client certificate and
 * attaches a DsqEndpointBehavior tied to the context. It then sends the request built by
 * GenereInfoEntree and unpacks the reply. GenereInfoEntree fills the request from the DsqContext
 * (product, patient, professional, office), from DsqSettings and from the call arguments, and two
 * private helpers supply the test code system and the provider licence. Each request gets fresh
 * GUIDs and a fresh timestamp.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using Bilby.Data.DSQ.Syrafen.Shared.DSQ.Enum;
using Syrafen.Shared.Common;
using Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestResultsCumul;
using Syrafen.Shared.DSQ.MessageHelper;
using static Syrafen.Shared.DSQ.MessageHelper.Signature;

namespace Syrafen.Shared.DSQ.Labs
{
    /// <summary>
    /// The class has no fields, and every call builds its own binding, client and request, so calls
    /// share no state here beyond the static settings and certificate they read.
    /// </summary>
    public static class LaboratoryTestResultsCumul
    {
        /// <summary>
        /// Obtenir les résultats laboratoires cumulatifs.
        /// </summary>
        /// <param name="context">Contexte.</param>
        /// <param name="maxResult">Nombres de résultats maximum retournés.</param>
        /// <param name="orderTestCode">Code du test d'examen de laboratoire concerné.</param>
        /// <returns>Le résultat des examens laboratoires.</returns>
        public static async Task<LaboratoryTestResultsCumulResponse> GetLaboratoryTestResultsCumulAsync(DsqContext context, int maxResult, string orderTestCode, OrderTestCodeType orderTestCodeType, DateTime collectedDateFrom, DateTime collectedDateTo)
        {
            // The versioned path is appended by plain string concatenation, so DsqWsBaseUrl must
            // end with a slash for the address to be well formed.
            EndpointAddress endPoint = new EndpointAddress(DsqSettings.DsqWsBaseUrl + "R02.04.00/1.0/Laboratoire_GETCumulatif/QueryLaboratoryTestResultsCumul/ReceptionService.svc");
            // Transport mode secures the channel with HTTPS rather than the message itself, so the
            // configured base URL must use the https scheme.
            BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
            // The server authenticates the caller through a client certificate, which is assigned
            // on the client below.
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            // 67108864 bytes is 64 MiB; the binding's default limit of 65536 bytes would reject
            // large cumulative result sets with a quota error.
            binding.MaxReceivedMessageSize = 67108864; //Permet de recevoir un gros message choix logique même si plus long.

            // The client is disposed when this block ends, after the reply has been copied into
            // the returned object.
            using (var client = new QueryLaboratoryTestResultsCumul_IClient(binding, endPoint))
            {
                // The certificate comes from the shared DSQCertificate and is assigned only when
                // ClientCredentials is not null.
                if(client.ClientCredentials != null)
                    client.ClientCredentials.ClientCertificate.Certificate = DSQCertificate.ObjectCertificate;
                // The behavior receives the interaction constant and the caller's context; WCF
                // applies endpoint behaviors when the channel opens, so this line must stay before
                // the first service call.
                client.Endpoint.EndpointBehaviors.Add(new DsqEndpointBehavior(InteractionsDsq.DL_POLB_IN364000QC_QueryLaboratoryTestResultsCumul, context));

                // The request is built synchronously and then sent; service faults and transport
                // errors surface from this await as exceptions.
                QueryLaboratoryTestResultsCumulResponse response = await client.QueryLaboratoryTestResultsCumulAsync(GenereInfoEntree(context, maxResult, orderTestCode, orderTestCodeType, collectedDateFrom, collectedDateTo));

                // The reply is read without null checks, so a response lacking
                // POLB_IN354000QCResponse, Item, controlActEvent, queryByParameter or queryAck
                // throws a NullReferenceException below.
                var labCumulResp = response.POLB_IN354000QCResponse.Item;
                // QueryId is read from the reply's queryByParameter, not taken from the local
                // message id, and the three counts are the reply's queryAck total, remaining and
                // current quantities converted with AsInt32.
                return new LaboratoryTestResultsCumulResponse()
                {
                    Item = labCumulResp,
                    QueryId = labCumulResp.controlActEvent.queryByParameter.queryId.root,
                    TotalQuantity = labCumulResp.controlActEvent.queryAck.resultTotalQuantity.value.AsInt32(),
                    RemainingQuantity = labCumulResp.controlActEvent.queryAck.resultRemainingQuantity.value.AsInt32(),
                    CurrentQuantity = labCumulResp.controlActEvent.queryAck.resultCurrentQuantity.value.AsInt32()
                };
            }
        }

        /// <summary>
        /// Générer l'info d'entrée.
        /// </summary>
        /// <param name="context">Contexte.</param>
        /// <param name="maxResult">Nombres de résultats maximum retournés.</param>
        /// <param name="orderTestCode">Code du test d'examen de laboratoire concerné.</param>
        /// <returns>L'info d'entrée pour l'opération.</returns>
        public static POLB_IN354000QC GenereInfoEntree(DsqContext context, int maxResult, string orderTestCode, OrderTestCodeType orderTestCodeType, DateTime collectedDateFrom, DateTime collectedDateTo)
        {
            // A hyphenated GUID (format D) serves as the message id and is reused as
            // queryByParameter.queryId; the control act id below takes a separate new GUID.
            string messageId = Guid.NewGuid().ToString("D");
            // The UTC timestamp uses the pattern yyyyMMddHHmmss followed by a literal +0000,
            // matching UtcNow; the same string is the message creationTime and the author time.
            string creationTime = $"{DateTime.UtcNow.Format("yyyyMMddHHmmss")}+0000";
            // The request is built as one object graph: a transmission wrapper (id, version,
            // interaction, profile, processing codes, receiver and sender devices), then a control
            // act holding the patient, author, location and query parameters. Each ...Specified
            // flag must be true for its matching value-type field to be serialized. In the date
            // range, ItemsElementName and Items are parallel arrays, so low pairs with
            // collectedDateFrom and high with collectedDateTo, and their order must stay aligned.
            POLB_IN354000QC request = new POLB_IN354000QC()
            {
                id = new II() { root = messageId },
                creationTime = new TS() { value = creationTime },
                responseModeCode = new CS() { nullFlavor = NullFlavor.NI, nullFlavorSpecified = true },

                versionCode = new CS() { code = "V3-2008N" },
                interactionId = new II() { root = "2.16.840.1.113883.1.6", extension = "POLB_IN354000QC", displayable = true, displayableSpecified = true, use = "BUS" },
                profileId = new[] { new II() { root = "2.16.840.1.113883.2.20.2", extension = "R0204.02", use = "BUS" } },
                processingCode = new CS() { code = DsqSettings.DsqProcessingCodeShort },
                processingModeCode = new CS() { code = "T" },
                acceptAckCode = new CS() { code = "AL" },

                receiver = new MCCI_MT002100CAReceiver()
                {
                    typeCodeSpecified = true,
                    typeCode = CommunicationFunctionType.RCV,
                    device = new MCCI_MT002100CADevice2()
                    {
                        id = new II() { root = "2.16.124.10.101.1.60.5.9.165", use = "BUS", extension = DsqSettings.DsqEnvironment },
                        classCode = EntityClassDevice.DEV,
                        classCodeSpecified = true,
                        determinerCode = "INSTANCE"
                    }
                },
                sender = new MCCI_MT002100CASender()
                {
                    typeCodeSpecified = true,
                    typeCode = CommunicationFunctionType.SND,
                    device = new MCCI_MT002100CADevice1()
                    {
                        id = new II() { root = context.Produit.Root, extension = context.Produit.NomApplicationCourt, use = "BUS" },
                        name = new ST { Text = new[] { context.Produit.NomApplicationLong } },
                        classCode = EntityClassDevice.DEV,
                        classCodeSpecified = true,
                        determinerCode = "INSTANCE"
                    }
                },

                controlActEvent = new POLB_IN354000QCQUQI_MT020000QCControlActEvent()
                {
                    id = new II() { root = context.Produit.Root, extension = Guid.NewGuid().ToString("D"), use = "BUS" },
                    code = new CV() { code = "POLB_TE304000", codeSystem = "2.16.840.1.113883.1.18" },
                    statusCode = new CS() { code = "completed" },
                    classCodeSpecified = true,
                    classCode = ActClassControlAct.CACT,

                    recordTarget = new QUQI_MT020000QCRecordTarget()
                    {
                        contextControlCodeSpecified = true,
                        contextControlCode = ContextControl.AP,
                        Item = new COCT_MT050202CAPatient
                        {
                            id = new[] { new II() { root = "2.16.840.1.113883.4.56", extension = context.Patient.Niu, use = "BUS", displayable = true, displayableSpecified = true } },
                            patientPerson = new COCT_MT050202CAPerson()
                            {
                                name = new PN
                                {
                                    Items = new ENXP[]
                                    {
                                        new enfamily
                                        {
                                            // Patient name parts are copied from the context as
                                            // given, so a null Nom or Prenom yields a Text array
                                            // holding a single null. Gender and birth time go out
                                            // with nullFlavor NI, which leaves Niu and the name to
                                            // identify the patient.
                                            Text = new[]
                                            {
                                                context.Patient.Nom
                                            }
                                        },
                                        new engiven
                                        {
                                            Text = new[]
                                            {
                                                context.Patient.Prenom
                                            }
                                        }
                                    }
                                },
                                administrativeGenderCode = new CV { nullFlavor = NullFlavor.NI, nullFlavorSpecified = true },
                                birthTime = new TS() { nullFlavor = NullFlavor.NI, nullFlavorSpecified = true },
                            }
                        }
                    },

                    author = new QUQI_MT020000QCAuthor()
                    {
                        contextControlCodeSpecified = true,
                        contextControlCode = ContextControl.AP,
                        time = new TS() { value = creationTime },
                        Item = new COCT_MT090102CAAssignedEntity()
                        {
                            classCode = "ASSIGNED",
                            id = new[] { new II() { root = "2.16.840.1.113883.4.277", extension = context.Professionnel.Niu, use = "BUS", displayable = true, displayableSpecified = true } },
                            assignedPerson = new COCT_MT090102CAPerson()
                            {
                                name = new PN
                                {
                                    Items = new ENXP[]
                                    {
                                        new enfamily
                                        {
                                            // The professional's name is built the same way as the
                                            // patient's; the asHealthCareProvider value below may
                                            // be null when the professional has no licence number.
                                            Text = new[]
                                            {
                                                context.Professionnel.Nom
                                            }
                                        },
                                        new engiven
                                        {
                                            Text = new[]
                                            {
                                                context.Professionnel.Prenom
                                            }
                                        }
                                    }
                                },
                                asHealthCareProvider = GetHealthCareProvider(context)
                            }
                        }
                    },

                    location = new QUQI_MT020000QCLocation()
                    {
                        serviceDeliveryLocation = new COCT_MT240002CAServiceDeliveryLocation()
                        {
                            id = new II() { root = "2.16.840.1.113883.4.273", extension = context.Bureau.Niu, displayable = true, displayableSpecified = true, use = "BUS" },
                            location = new COCT_MT240002CAPlace()
                            {
                                name = new ST { Text = new[] { context.Bureau.Nom } }
                            }
                        }
                    },

                    queryByParameter = new POLB_IN354000QCQUQI_MT020000QCQueryByParameter()
                    {
                        queryId = new II { root = messageId },
                        initialQuantity = new INT() { value = maxResult.ToString() },
                        initialQuantityCode = new CV() { code = "RD", codeSystem = "2.16.840.1.113883.5.1112"},
                        sortControl = new[]{new QUQI_MT020000QCSortControl()
                            {
                                // Defines a single sort key on specimenCollectedDateTimeRange with
                                // sequence number 1. The initialQuantity above carries maxResult
                                // as a string; for example, maxResult 25 is sent as "25".
                                sequenceNumber = new INT() {value = "1"},
                                elementName = new ST { Text = new[] {"specimenCollectedDateTimeRange"}},
                                directionCode = new CS() {code = "D"}
                            }},
                        parameterList = new POLB_MT310000CAParameterList()
                        {
                            patientID = new POLB_MT310000CAPatientID()
                            {
                                value = new II
                                {
                                    root = "2.16.840.1.113883.4.56",
                                    use = "BUS",
                                    displayable = true,
                                    extension = context.Patient.Niu
                                }
                            },
                            specimenCollectedDateTimeRange = new POLB_MT310000CASpecimenCollectedDateTimeRange()
                            {
                                value = new IVL_TS
                                {
                                    ItemsElementName = new[] { ItemsChoiceType3.low, ItemsChoiceType3.high },
                                    Items = new QTY[]
                                    {
                                        new IVXB_TS{value = collectedDateFrom.Format("yyyyMMddHHmmss")},
                                        new IVXB_TS{value = collectedDateTo.Format("yyyyMMddHHmmss")}
                                    }
                                }
                            },
                            orderTestCode = new POLB_MT310000CAOrderTestCode()
                            {
                                value = new CD()
                                {
                                    code = orderTestCode,
                                    codeSystem = GetOrderTestCodeTypeCodeSystem(orderTestCodeType)
                                }
                            }
                        }
                    }
                }
            };

            // Only the request object is returned and nothing is sent here, so the method has no
            // network side effects.
            return request;

        }

        /// <summary>
        /// Obtenir le string du code système selon le type de code d'examen de laboratoire demandé.
        /// </summary>
        /// <param name="orderTestCodeType">Type de code d'examen de laboratoire.</param>
        /// <returns>Le string du code système à jour selon le type de code d'examen de laboratoire demandé.</returns>
        private static string GetOrderTestCodeTypeCodeSystem(OrderTestCodeType orderTestCodeType)
        {
            // Maps the enum to the code system string placed in the query's
            // orderTestCode.codeSystem; Chapitre and Profil each have their own.
            if (orderTestCodeType == OrderTestCodeType.Chapitre)
                return "2.16.124.10.101.1.60.1.200.1";

            if (orderTestCodeType == OrderTestCodeType.Profil)
                return "2.16.124.10.101.1.60.1.200.10";

            // Any other OrderTestCodeType value yields null, which leaves codeSystem null while
            // code still carries the caller's orderTestCode.
            return null;
        }

        /// <summary>
        /// Obtenir le professionnel de la santé.
        /// </summary>
        /// <param name="context">Contexte.</param>
        /// <returns>Professionnel de la santé.</returns>
        private static COCT_MT090102CAHealthCareProvider GetHealthCareProvider(DsqContext context)
        {
            // Whether the provider element is created depends only on NoPermis; TypeNumeroPermis
            // is used as the id root without a check of its own.
            if (!string.IsNullOrEmpty(context.Professionnel.NoPermis))
            {
                // For example, NoPermis "12345" produces an id whose extension is "12345" and
                // whose root is the professional's TypeNumeroPermis.
                return new COCT_MT090102CAHealthCareProvider()
                {
                    id = new II() { root = context.Professionnel.TypeNumeroPermis, extension = context.Professionnel.NoPermis, use = "BUS", displayable = true, displayableSpecified = true }
                };
            }
            // With a null or empty NoPermis, the author's assignedPerson gets no
            // asHealthCareProvider.
            return null;
        }

    }
}
