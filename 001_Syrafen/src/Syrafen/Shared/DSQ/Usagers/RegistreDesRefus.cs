/*
 * Fetches a patient's consent directive from the DSQ GetConsentDirective web service and turns the
 * reply into a DsqPatientConcentement business object. ObtenirConsentement drives the flow. It
 * calls ObtenirJetonConsentement, which opens a WCF client authenticated by certificate and sends
 * the request message that GenereInfoEntree builds from the DsqContext. When the reply carries a
 * consent event, the ToDsqPatientRefus extension does the conversion. Otherwise the reply's
 * detected issues are read back from its XML and turned into exceptions. Each call builds its own
 * client and message, so nothing is kept between calls.
 */
namespace Syrafen.Shared.DSQ.Usagers
{
    using ConsentWebService = Syrafen.Shared.DSQ.Usagers.WebServices.GetConsentDirective;
    using System;
    using System.Linq;
    using Syrafen.Shared.Common;
    using Syrafen.Shared.DSQ.BusinessObjects;
    using Syrafen.Shared.DSQ.Interractions;
    using Syrafen.Shared.DSQ.MessageHelper;
    using Syrafen.Shared.DSQ.Usagers.WebServices.GetConsentDirective;
    using DsqConsentementBusinessObject = Syrafen.Shared.DSQ.BusinessObjects.DsqPatientConcentement;

    public class RegistreDesRefus
    {
        /// <summary>
        /// Returns the converted consent when the reply has controlActEvent.subject.consentEvent.
        /// Otherwise it reads the reply's detected issues and throws, or returns an empty object
        /// when they give no text. Any exception from the service call itself propagates unchanged.
        /// </summary>
        public static DsqConsentementBusinessObject ObtenirConsentement(DsqContext context)
        {
            RCMR_IN010997CAQC_V01 reponse = ObtenirJetonConsentement(context);
            // The null-conditional chain sends a reply that lacks controlActEvent, subject or
            // consentEvent to the issue-handling branch rather than dereferencing a null.
            if (reponse.controlActEvent?.subject?.consentEvent != null)
            {
                return reponse.controlActEvent.subject.consentEvent.ToDsqPatientRefus();
            }
            else
            {
                // The typed reply is serialized back to XML and loaded as an HL7V3Document, so
                // that the detectedIssueEvent nodes can be selected by XPath relative to the
                // parsed control act event element.
                var reponseXml = XmlHelper.XmlSerializeToString(reponse);
                var hl7Document = new HL7V3Document(reponseXml);
                var reponseEvent = ControlActEvent.Parse(hl7Document);
                // Only issues nested as subjectOf1/detectedIssueEvent directly under the control
                // act event element are selected.
                var subjectOfNodes = hl7Document.SelectNodes(reponseEvent.XmlElement, "hl7:subjectOf1/hl7:detectedIssueEvent");
                var issues = DetectedIssueEvent.Parse(hl7Document, subjectOfNodes);

                // An issue coded VALIDAT takes priority over every other issue and maps to
                // DsqNiuNonValideException. SingleOrDefault throws InvalidOperationException if
                // the reply holds two issues with that code.
                var vallidat = issues.SingleOrDefault(i => i.Code == "VALIDAT");
                if (vallidat != null)
                {
                    throw new DsqNiuNonValideException();
                }
                // The remaining issue texts are joined one per line with CRLF. For example, two
                // issues with texts A and B give the DsqException message "A\r\nB".
                var messageErreurs = issues.Select(m => m.Text).Join("\r\n");
                if (!string.IsNullOrEmpty(messageErreurs))
                {
                    throw new DsqException(messageErreurs);
                }
                // This is reached when the reply has neither a consent event nor any issue text.
                // The caller then gets a default object with no Xml or dates, the same result as
                // converting a null consent event.
                return new DsqConsentementBusinessObject();
            }
        }

        /// <summary>
        /// Sends one GetConsentDirective request over HTTPS with a client certificate and returns
        /// the raw HL7 reply, which ObtenirConsentement then interprets.
        /// </summary>
        public static RCMR_IN010997CAQC_V01 ObtenirJetonConsentement(DsqContext context)
        {
            // The relative service path is appended by plain string concatenation, so DsqWsBaseUrl
            // must end with a slash for the resulting URL to be well formed.
            System.ServiceModel.EndpointAddress endpointAddress = new System.ServiceModel.EndpointAddress(DsqSettings.DsqWsBaseUrl + "V02R01.0/1.1/Consentement_GET/GetConsentDirective/ReceptionService.svc");
            // With transport security and certificate credentials, the TLS handshake presents the
            // certificate assigned below.
            System.ServiceModel.BasicHttpBinding binding = new System.ServiceModel.BasicHttpBinding(System.ServiceModel.BasicHttpSecurityMode.Transport);
            binding.Security.Transport.ClientCredentialType = System.ServiceModel.HttpClientCredentialType.Certificate;
            using (GetConsentDirective_IClient client = new GetConsentDirective_IClient(binding, endpointAddress))
            {
                // The certificate is attached before the call. If ClientCredentials is null, no
                // certificate is set and the request goes out without one.
                if (client.ClientCredentials != null) client.ClientCredentials.ClientCertificate.Certificate = MessageHelper.DSQCertificate.ObjectCertificate;
                // WCF applies endpoint behaviors when the channel opens, so the
                // DsqEndpointBehavior, built with the interaction signature and the context, has
                // to be added before GetConsentDirective is called.
                client.Endpoint.EndpointBehaviors.Add(new DsqEndpointBehavior(Signature.InteractionsDsq.RR_RCMR_IN010996CAQC_V01_ObtenirJetonConsentement, context));
                // The request is built fresh here, so each call gets a new GUID query id and a new
                // timestamp. The using block disposes the client after the reply returns or an
                // exception leaves.
                return client.GetConsentDirective(GenereInfoEntree(context));
            }
        }

        /// <summary>
        /// Builds the request message. context.Produit, Patient, Professionnel and Bureau are
        /// dereferenced directly, so each must be non-null or a NullReferenceException is thrown.
        /// Their values fill the sender, recordTarget, author and location parts.
        /// </summary>
        public static RCMR_IN010996CAQC_V01 GenereInfoEntree(DsqContext context)
        {
            // The same GUID, in hyphenated "D" format, serves as both the message id and
            // queryByParameter.queryId, which ties the query to its message.
            string queryId = Guid.NewGuid().ToString("D");
            // One UTC timestamp with the yyyyMMddHHmmss pattern (14 digits) feeds creationTime,
            // the author time and the query's effectiveTime upper bound, so all three agree to the
            // second.
            string timestamp = DateTime.UtcNow.Format("yyyyMMddHHmmss");
            // Apart from processingCode from DsqSettings, the controlActEvent id from
            // EventId.New() and the values taken from the context, every code and OID in this
            // message is a literal sent unchanged.
            RCMR_IN010996CAQC_V01 infoEntree = new RCMR_IN010996CAQC_V01
            {
                id = new II
                {
                    root = queryId
                },
                creationTime = new TS
                {
                    value = timestamp
                },
                responseModeCode = new CS
                {
                    code = "I"
                },
                versionCode = new CS
                {
                    code = "NE2006"
                },
                interactionId = new II
                {
                    root = "2.16.124.10.101.1.60.3.19",
                    extension = "RCMR_IN010996CAQC_V01",
                    displayable = true,
                    displayableSpecified = true
                },
                processingCode = new CS
                {
                    code = DsqSettings.DsqProcessingCodeShort
                },
                processingModeCode = new CS
                {
                    code = "T"
                },
                acceptAckCode = new CS
                {
                    code = "AL"
                },
                receiver = new MCCI_MT002100CAReceiver
                {
                    typeCodeSpecified = true,
                    typeCode = ConsentWebService.CommunicationFunctionType.RCV,
                    device = new MCCI_MT002100CADevice2
                    {
                        classCode = "DEV",
                        determinerCode = "INSTANCE",
                        id = new II
                        {
                            root = "2.16.124.10.101.1.60.2.12",
                            extension = "FCO",
                            useSpecified = true,
                            use = ConsentWebService.IIUse.BUS
                        }
                    }
                },
                sender = new MCCI_MT002100CASender
                {
                    typeCodeSpecified = true,
                    typeCode = ConsentWebService.CommunicationFunctionType.SND,
                    device = new MCCI_MT002100CADevice1
                    {
                        classCode = "DEV",
                        determinerCode = "INSTANCE",
                        id = new II
                        {
                            root = context.Produit.Root,
                            extension  = context.Produit.NomApplicationCourt,
                            useSpecified = true,
                            use = ConsentWebService.IIUse.BUS
                        },
                        name = new ST
                        {
                            Text = new[] { context.Produit.NomApplicationLong }
                        }
                    }
                },
                controlActEvent = new RCMR_IN010996CAQC_V01QUQI_MT020000CAQC_V01ControlActEvent
                {
                    classCode = "CACT",
                    moodCode = "EVN",
                    id = new II
                    {
                        root = context.Produit.Root,
                        extension = EventId.New()
                    },
                    code = new CV
                    {
                        code = "RCMR_TE010996CA",
                        codeSystem = "2.16.840.1.113883.11.19427"
                    },
                    statusCode = new CS
                    {
                        code = "completed"
                    },
                    recordTarget = new QUQI_MT020000CAQC_V01RecordTarget
                    {
                        Item = new COCT_MT050202CAQC_V01Patient
                        {
                            id = new II
                            {
                                root = "2.16.840.1.113883.4.56",
                                extension = context.Patient.Niu,
                                displayable = true
                            },
                            patientPerson = new COCT_MT050202CAQC_V01Person
                            {
                                name = new PN
                                {
                                    Items = new ENXP[] {
                                        new enfamily {
                                            partType ="FAM",
                                            Text = new string[] { context.Patient.Nom }
                                        },
                                        new engiven
                                        {
                                            partType ="GIV",
                                            Text = new string[] { context.Patient.Prenom }
                                        }
                                    }
                                }

                            }
                        }
                    },
                    author = new QUQI_MT020000CAQC_V01Author
                    {
                        Item = new COCT_MT090102CAAssignedEntity
                        {
                            classCode = "ASSIGNED",
                            id = new II
                            {
                                root = "2.16.840.1.113883.4.277",
                                extension = context.Professionnel.Niu,
                                use = Syrafen.Shared.DSQ.Usagers.WebServices.GetConsentDirective.IIUse.BUS,
                                displayable = true,
                                displayableSpecified = true
                            },
                            assignedPerson = new COCT_MT090102CAPerson
                            {
                                name = new PN
                                {
                                    Items = new ENXP[] {
                                        new enfamily
                                        {
                                            // The author block identifies the requesting
                                            // professional by Niu and name. Its
                                            // asHealthCareProvider part is filled only when the
                                            // professional has a permit number.
                                            Text = new [] {context.Professionnel.Nom}
                                        },
                                        new engiven
                                        {
                                            Text = new [] {context.Professionnel.Prenom}
                                        }
                                    }
                                },
                                asHealthCareProvider = GetHealthCareProvider(context)

                            }
                        },
                        time = new TS
                        {
                            value = timestamp
                        }
                    },
                    location = new QUQI_MT020000CAQC_V01Location
                    {
                        serviceDeliveryLocation = new COCT_MT240002CAServiceDeliveryLocation
                        {
                            id = new II
                            {
                                root = "2.16.840.1.113883.4.273",
                                extension = context.Bureau.Niu,
                                displayable = true,
                                displayableSpecified = true,
                                use = Syrafen.Shared.DSQ.Usagers.WebServices.GetConsentDirective.IIUse.BUS
                            },
                            location = new COCT_MT240002CAPlace
                            {
                                name = new ST
                                {
                                    Text = new[] { context.Bureau.Nom }
                                }
                            }
                        }
                    },
                    queryByParameter = new RCMR_IN010996CAQC_V01QUQI_MT020000CAQC_V01QueryByParameter
                    {
                        queryId = new II { root = queryId },
                        parameterList = new RCMR_MT010996CAQC_V01ParameterList
                        {
                            clientID = new RCMR_MT010996CAQC_V01ClientID
                            {
                                value = new II
                                {
                                    root = "2.16.840.1.113883.4.56",
                                    extension = context.Patient.Niu
                                }
                            },
                            code = new CV
                            {
                                code = "DS"
                            },
                            effectiveTime = new IVL_TS
                            {
                                ItemsElementName = new[] 
                                {
                                    ConsentWebService.ItemsChoiceType3.high
                                },
                                Items = new QTY[] 
                                {
                                    new IVXB_TS
                                    {
                                     // ItemsElementName and Items are parallel arrays: index 0
                                     // marks the single value as the high bound. The query
                                     // therefore gives only an upper limit, equal to the request
                                     // time. ToDsqPatientRefus reads replies with the same
                                     // pairing.
                                     value = timestamp
                                    }
                                }
                            }
                        }
                    }
                }
            };
            return infoEntree;
        }

        /// <summary>
        /// Returns a provider identified by the permit number, with TypeNumeroPermis as the id
        /// root. When NoPermis is null or empty it returns null, which leaves asHealthCareProvider
        /// unset in the author block.
        /// </summary>
        private static COCT_MT090102CAHealthCareProvider GetHealthCareProvider(DsqContext context)
        {
            if (!string.IsNullOrEmpty(context.Professionnel.NoPermis))
            {
                return new COCT_MT090102CAHealthCareProvider()
                {
                    id = new II
                    {
                        root = context.Professionnel.TypeNumeroPermis,
                        extension = context.Professionnel.NoPermis,
                        use = Syrafen.Shared.DSQ.Usagers.WebServices.GetConsentDirective.IIUse.BUS,
                        displayable = true,
                        displayableSpecified = true
                    }
                };
            }
            else return null;
        }
    }
}
