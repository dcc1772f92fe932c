/*
 * Queries a remote SOAP reception service for one patient's laboratory test results and unpacks
 * the reply. GetLaboratoryTestResultsAsync sets up an HTTPS binding that authenticates with a
 * client certificate, attaches a DsqEndpointBehavior for the interaction, and sends the request
 * message that GenereInfoEntree builds. GenereInfoEntree draws the message header, author,
 * location, patient and query parameters from the DsqContext sections and the caller's filters.
 * GetHealthCareProvider supplies the author's optional licence block. The static DsqSettings
 * values and DSQCertificate.ObjectCertificate are the only state read across calls.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using Syrafen.Shared.Common;
using Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestList;
using Syrafen.Shared.DSQ.MessageHelper;
using static Syrafen.Shared.DSQ.MessageHelper.Signature;

namespace Syrafen.Shared.DSQ.Labs
{
    /// <summary>
    /// Holds no fields, so each call builds its own binding, client and message, and calls do not
    /// share anything beyond the static settings and certificate they read.
    /// </summary>
    public static class LaboratoryTestList
    {
        /// <summary>
        /// maxResult becomes the query's initialQuantity, and the two dates become the low and high
        /// bounds of the specimen collection range. The result wraps the raw reply item with its
        /// query id and three quantity counters. context must have Produit, Patient, Professionnel
        /// and Bureau set, because GenereInfoEntree reads members from each of them.
        /// </summary>
        public static async Task<LaboratoryTestListResponse> GetLaboratoryTestResultsAsync(DsqContext context, int maxResult, DateTime collectedDateFrom, DateTime collectedDateTo)
        {
            // The relative service path is appended with no separator of its own, so DsqWsBaseUrl
            // must already end with a slash for the two parts to join into a valid address.
            EndpointAddress endPoint = new EndpointAddress(DsqSettings.DsqWsBaseUrl + "R02.04.00/1.0/LABORATOIRE_LIST/QUERYLABORATORYTESTRESULTS/ReceptionService.svc");

            // Transport security makes WCF require an https address for this endpoint; an http
            // base URL fails when the client is set up.
            BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);

            // With the Certificate credential type, the TLS handshake presents the client
            // certificate assigned below instead of sending no credentials.
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            // 67108864 bytes is 64 MiB, far above the binding's default limit of 65536 bytes. A
            // long result list would otherwise fail with a quota-exceeded error before it could be
            // read.
            binding.MaxReceivedMessageSize = 67108864;

            // The using block disposes the client once the awaited call and the mapping of the
            // reply have finished, and also when either one throws.
            using (QueryLaboratoryTestList_IClient client = new QueryLaboratoryTestList_IClient(binding, endPoint))
            {
                // The certificate and the behavior must be set before the first call opens the
                // channel, because changes made after that point no longer affect it.
                if (client.ClientCredentials != null)
                {
                    // Every call reuses the one shared certificate object that DSQCertificate
                    // exposes.
                    client.ClientCredentials.ClientCertificate.Certificate = DSQCertificate.ObjectCertificate;
                }
                // Add headers to express a role (behavior)
                client.Endpoint.EndpointBehaviors.Add(new DsqEndpointBehavior(InteractionsDsq.DL_POLB_IN364000QC_QueryLaboratoryTestList, context));

                // The request message is built fresh on every call, so each request carries new
                // GUIDs and a new creation time.
                QueryLaboratoryTestListResponse response = await client.QueryLaboratoryTestListAsync(GenereInfoEntree(context, maxResult, collectedDateFrom, collectedDateTo));
                // The reply payload is typed as POLB_IN364000QC, while the request is
                // POLB_IN354000QC. The path to it is fixed by the generated proxy types.
                POLB_IN364000QC item = response.POLB_IN354000QCResponse.Item;
                // The three counters are read from the reply's queryAck and converted with
                // AsInt32. QueryId is read from the reply's own queryByParameter. Item is returned
                // as well, so callers can reach the result records beyond these summary values.
                return new LaboratoryTestListResponse() 
                { 
                    Item = item, 
                    QueryId = item.controlActEvent.queryByParameter.queryId.root,
                    TotalQuantity = item.controlActEvent.queryAck.resultTotalQuantity.value.AsInt32(),
                    RemainingQuantity = item.controlActEvent.queryAck.resultRemainingQuantity.value.AsInt32(),
                    CurrentQuantity = item.controlActEvent.queryAck.resultCurrentQuantity.value.AsInt32(),
                };
            }
        }

        /// <summary>
        /// Public and free of side effects apart from generating GUIDs and reading the clock, so it
        /// can build the request message without sending it. Every fixed code and root in the
        /// message is a literal. Only the ids, timestamps, names and filters vary from call to
        /// call.
        /// </summary>
        public static POLB_IN354000QC GenereInfoEntree(DsqContext context, int maxResult, DateTime collectedDateFrom, DateTime collectedDateTo)
        {
            // The "D" format gives the 36-character hyphenated form. This single value serves as
            // both the message id root and the queryByParameter queryId root, which ties the query
            // to the message that carries it.
            string interactionId = Guid.NewGuid().ToString("D");
            // Computed once, so the message creationTime and the author time hold the identical
            // string. It is taken from UtcNow and given a literal "+0000" suffix.
            string creationTime = DateTime.UtcNow.Format("yyyyMMddHHmmss") + "+0000";

            // Each member paired with a *Specified flag set to true relies on the XmlSerializer
            // convention: a value-type member is written only when its companion Specified flag is
            // true, so dropping a flag silently drops the element.
            return new POLB_IN354000QC()
            {
                id = new II()
                {
                    root = interactionId
                },
                creationTime = new TS()
                {
                    value = creationTime
                },
                responseModeCode = new CS()
                {
                    nullFlavor = NullFlavor.NI,
                    nullFlavorSpecified = true
                },
                versionCode = new CS()
                {
                    code = "V3-2008N"
                },
                interactionId = new II()
                {
                    root = "2.16.840.1.113883.1.6",
                    extension = "POLB_IN354000QC",
                    displayable = true,
                    displayableSpecified = true,
                    use = "BUS"
                },
                profileId = new II[]
                {
                    new II()
                    {
                        // profileId and interactionId are fixed literals that the receiving
                        // service matches against, so changing them changes which message profile
                        // is being claimed.
                        root = "2.16.840.1.113883.2.20.2",
                        extension = "R0204.02",
                        use = "BUS"
                    }
                },
                processingCode = new CS()
                {
                    code = DsqSettings.DsqProcessingCodeShort
                },
                processingModeCode = new CS()
                {
                    code = "T"
                },
                acceptAckCode = new CS()
                {
                    code = "AL"
                },
                receiver = new MCCI_MT002100CAReceiver()
                {
                    typeCodeSpecified = true,
                    typeCode = CommunicationFunctionType.RCV,
                    device = new MCCI_MT002100CADevice2()
                    {
                        id = new II()
                        {
                            root = "2.16.124.10.101.1.60.5.9.140",
                            use = "BUS",
                            extension = DsqSettings.DsqEnvironment
                        },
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
                        id = new II()
                        {
                            root = context.Produit.Root,
                            extension = context.Produit.NomApplicationCourt,
                            use = "BUS"
                        },
                        name = new ST()
                        {
                            Text = new string[] { context.Produit.NomApplicationLong }
                        },
                        classCode = EntityClassDevice.DEV,
                        classCodeSpecified = true,
                        determinerCode = "INSTANCE"
                    }
                },
                controlActEvent = new POLB_IN354000QCQUQI_MT020000QCControlActEvent()
                {
                    id = new II()
                    {
                        root = context.Produit.Root,
                        extension = Guid.NewGuid().ToString("D"),
                        use = "BUS"
                    },
                    code = new CV()
                    {
                        code = "POLB_TE304000",
                        codeSystem = "2.16.840.1.113883.1.18"
                    },
                    statusCode = new CS()
                    {
                        code = "completed"
                    },
                    classCodeSpecified = true,
                    classCode = ActClassControlAct.CACT,
                    recordTarget = new QUQI_MT020000QCRecordTarget()
                    {
                        contextControlCode = ContextControl.AP,
                        contextControlCodeSpecified = true,
                        Item = new COCT_MT050202CAPatient()
                        {
                            id = new II[]
                            {
                                new II()
                                {
                                    // The patient is identified by context.Patient.Niu. The same
                                    // root and extension are repeated later in
                                    // parameterList.patientID, so both places must change
                                    // together. Gender and birth time are sent only as null-flavor
                                    // markers, not as values.
                                    root = "2.16.840.1.113883.4.56",
                                    extension = context.Patient.Niu,
                                    use = "BUS",
                                    displayable = true,
                                    displayableSpecified = true
                                }
                            },
                            patientPerson = new COCT_MT050202CAPerson()
                            {
                                name = new PN()
                                {
                                    Items = new ENXP[]
                                    {
                                        new enfamily()
                                        {
                                            // Name parts are placed by array order: family name
                                            // first, then given name. Each part wraps its single
                                            // string in a one-element array.
                                            Text = new string[]
                                            {
                                                context.Patient.Nom
                                            }
                                        },
                                        new engiven()
                                        {
                                            Text = new string[]
                                            {
                                                context.Patient.Prenom
                                            }
                                        }
                                    }
                                },
                                administrativeGenderCode = new CV()
                                {
                                    nullFlavor = NullFlavor.NI,
                                    nullFlavorSpecified = true
                                },
                                birthTime = new TS()
                                {
                                    nullFlavor = NullFlavor.NI,
                                    nullFlavorSpecified = true
                                }
                            }
                        }
                    },
                    author = new QUQI_MT020000QCAuthor()
                    {
                        contextControlCode = ContextControl.AP,
                        contextControlCodeSpecified = true,
                        time = new TS()
                        {
                            value = creationTime
                        },
                        Item = new COCT_MT090102CAAssignedEntity()
                        {
                            classCode = "ASSIGNED",
                            id = new II[]
                            {
                                new II()
                                {
                                    // The author is identified by Professionnel.Niu under its own
                                    // fixed root. The licence block further down is added only
                                    // when GetHealthCareProvider returns one.
                                    root = "2.16.840.1.113883.4.277",
                                    extension = context.Professionnel.Niu,
                                    use = "BUS",
                                    displayable = true,
                                    displayableSpecified = true
                                }
                            },
                            assignedPerson = new COCT_MT090102CAPerson()
                            {
                                name = new PN()
                                {
                                    Items = new ENXP[]
                                    {
                                        new enfamily()
                                        {
                                            // Same family-then-given layout as the patient name,
                                            // filled from the Professionnel section.
                                            Text = new string[]
                                            {
                                                context.Professionnel.Nom
                                            }
                                        },
                                        new engiven()
                                        {
                                            Text = new string[]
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
                            id = new II()
                            {
                                root = "2.16.840.1.113883.4.273",
                                extension = context.Bureau.Niu,
                                displayable = true,
                                displayableSpecified = true,
                                use = "BUS"
                            },
                            location = new COCT_MT240002CAPlace()
                            {
                                name = new ST()
                                {
                                    Text = new string[]
                                    {
                                        context.Bureau.Nom
                                    }
                                }
                            }
                        }
                    },
                    queryByParameter = new POLB_IN354000QCQUQI_MT020000QCQueryByParameter()
                    {
                        queryId = new II()
                        {
                            root = interactionId
                        },
                        initialQuantity = new INT()
                        {
                            value = maxResult.ToString()
                        },
                        initialQuantityCode = new CV()
                        {
                            code = "RD",
                            codeSystem = "2.16.840.1.113883.5.1112"
                        },
                        sortControl = new QUQI_MT020000QCSortControl[]
                        {
                            new QUQI_MT020000QCSortControl()
                            {
                                // A single sort key is used. Its sequence number is the text "1",
                                // because the value member holds a string rather than an int.
                                sequenceNumber = new INT()
                                {
                                    value = "1"
                                },
                                elementName = new ST()
                                {
                                    Text = new string[]
                                    {
                                        "specimenCollectedDateTimeRange"
                                    }
                                },
                                directionCode = new CS()
                                {
                                    code = "D"
                                }
                            }
                        },
                        parameterList = new POLB_MT310000CAParameterList()
                        {
                            patientID = new POLB_MT310000CAPatientID()
                            {
                                value = new II()
                                {
                                    root = "2.16.840.1.113883.4.56",
                                    use = "BUS",
                                    displayable = true,
                                    extension = context.Patient.Niu
                                }
                            },
                            specimenCollectedDateTimeRange = new POLB_MT310000CASpecimenCollectedDateTimeRange()
                            {
                                value = new IVL_TS()
                                {
                                    ItemsElementName = new ItemsChoiceType3[]
                                    {
                                        ItemsChoiceType3.low,
                                        ItemsChoiceType3.high
                                    },
                                    Items = new QTY[]
                                    {
                                        new IVXB_TS()
                                        {
                                            // ItemsElementName and Items are parallel arrays
                                            // matched by index: low pairs with collectedDateFrom
                                            // and high with collectedDateTo, so reordering one
                                            // array without the other would swap the bounds. Both
                                            // bounds are formatted as passed in, with no
                                            // conversion to UTC and no offset suffix.
                                            value = collectedDateFrom.Format("yyyyMMddHHmmss")
                                        },
                                        new IVXB_TS()
                                        {
                                            value = collectedDateTo.Format("yyyyMMddHHmmss")
                                        }
                                    }
                                }
                            }
                        },
                    }
                }
            };
        }

        /// <summary>
        /// Builds the author's licence identifier only when one is present. TypeNumeroPermis
        /// becomes the identifier root and NoPermis its extension.
        /// </summary>
        private static COCT_MT090102CAHealthCareProvider GetHealthCareProvider(DsqContext context)
        {
            // IsNullOrEmpty treats a null number and an empty one the same way, so either case
            // skips the block.
            if (!string.IsNullOrEmpty(context.Professionnel.NoPermis))
            {
                return new COCT_MT090102CAHealthCareProvider()
                {
                    id = new II()
                    {
                        root = context.Professionnel.TypeNumeroPermis,
                        extension = context.Professionnel.NoPermis,
                        use = "BUS",
                        displayable = true,
                        displayableSpecified = true
                    }
                };
            }

            // A null return leaves assignedPerson.asHealthCareProvider unset, so the author is
            // sent without licence details.
            return null;
        }
    }
}
