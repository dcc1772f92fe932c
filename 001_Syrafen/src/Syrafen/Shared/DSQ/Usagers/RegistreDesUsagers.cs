/*
 * Queries the DSQ user registry for one patient. ObtenirInfoUsager checks the patient fields in a
 * DsqContext, opens a certificate-authenticated HTTPS client to the FindCandidates endpoint, and
 * sends the PRPA_IN101103CA request that GenereInfoEntree builds from the context.
 * GenereInfoEntree reads four parts of the context: Produit fills the sender device and the event
 * id root, Professionnel the author, Bureau the service location, and Patient the query parameters
 * through GetParameterList. GetHealthCareProvider and GetParameterList each choose the shape of a
 * sub-element from which identifier is present. The PRPA_IN101104CA response is returned as
 * received for the caller to map.
 */
using System;
using System.ServiceModel;
using Syrafen.Shared.Common;
using Syrafen.Shared.DSQ.BusinessObjects;
using Syrafen.Shared.DSQ.MessageHelper;
using Syrafen.Shared.DSQ.Usagers.WebServices.FindCandidates;
using Signature = Syrafen.Shared.DSQ.MessageHelper.Signature;

namespace Syrafen.Shared.DSQ.Usagers
{
    public class RegistreDesUsagers
    {
        /// <summary>
        /// Interoga el Servicio de los Usuarios con RU_PRPA_IN101103CA
        /// </summary>
        /// <returns>PRPA_IN101104CA with the notifications from the Service usuario</returns>
        public static PRPA_IN101104CA ObtenirInfoUsager(DsqContext context)
        {
            // Only Patient is checked here. GenereInfoEntree also dereferences context.Produit,
            // context.Professionnel and context.Bureau, so those must be non-null too, or building
            // the request throws a NullReferenceException before any call is made.
            if (context.Patient == null)
            {
                throw new DsqException("context.Patient IS NULL");
            }

            // Null names pass both length checks, and only non-null values over the limit fail.
            // For example, a 41-character Nom throws, while a 40-character one is sent.
            if (context.Patient.Nom != null && context.Patient.Nom.Length > 40)
            {
                throw new DsqException(Messages.nom_patient_max_40);
            }

            if (context.Patient.Prenom != null && context.Patient.Prenom.Length > 25)
            {
                throw new DsqException(Messages.prenom_patient_max_25);
            }

            //Address of the service
            var serviceAddress = new EndpointAddress(DsqSettings.DsqWsBaseUrl + "V02R02.0/1.0/Usagers_LIST/FindCandidates/ReceptionService.svc");

            // Transport mode sends the call over HTTPS. The Certificate credential type makes the
            // client authenticate with the X.509 certificate assigned below, rather than a user
            // name or a Windows identity.
            var binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            using (var serviceClient = new FindCandidates_IClient(binding, serviceAddress))
            {
                // The certificate has to be assigned before FindCandidates opens the channel,
                // because this binding demands a client certificate.
                if (serviceClient.ClientCredentials != null)
                    serviceClient.ClientCredentials.ClientCertificate.Certificate = DSQCertificate.ObjectCertificate;

                // The behavior receives the interaction signature for this request and the same
                // context. It is added before the first call so that it is part of the channel
                // that call opens.
                serviceClient.Endpoint.EndpointBehaviors.Add(new DsqEndpointBehavior(Signature.InteractionsDsq.RU_PRPA_IN101103CA_ObtenirInfoUsager, context));
                // The request is built here and sent synchronously. Leaving the using block
                // disposes the client once the response or an exception comes back.
                return serviceClient.FindCandidates(GenereInfoEntree(context));
            }
        }

        /// <summary>
        /// Input Generation
        /// </summary>
        /// <returns>PRPA_IN101103CA</returns>
        public static PRPA_IN101103CA GenereInfoEntree(DsqContext context)
        {
            // One GUID in hyphenated "D" format serves as both the message id and the query id, so
            // the two always match within a request.
            var id = Guid.NewGuid().ToString("D");
            // One UTC timestamp, formatted as a 14-digit year-to-second string, is reused for the
            // message creationTime and the author time, so both carry the same value.
            var creationTime = DateTime.UtcNow.Format("yyyyMMddHHmmss");

            // Apart from the processing code read from DsqSettings and the values taken from the
            // context and the GUID, every header code and identifier root in this message is a
            // fixed literal.
            PRPA_IN101103CA inputMessage = new PRPA_IN101103CA()
            {
                id = new II() { root = id },
                creationTime = new TS() { value = creationTime },
                responseModeCode = new CS() { code = "I" },
                versionCode = new CS() { code = "NE2006" },
                interactionId = new II() { root = "2.16.124.10.101.1.60.5.2.110", extension = "PRPA_IN101103CA", displayableSpecified = true, displayable = true },
                processingCode = new CS() { code = DsqSettings.DsqProcessingCodeShort },
                processingModeCode = new CS() { code = "T" },
                acceptAckCode = new CS() { code = "AL" },
                receiver = new MCCI_MT002100CAReceiver()
                {
                    typeCodeSpecified = true,
                    typeCode = CommunicationFunctionType.RCV,
                    device = new MCCI_MT002100CADevice2()
                    {
                        classCode = EntityClassDevice.DEV,
                        classCodeSpecified = true,
                        determinerCode = "INSTANCE",
                        id = new II()
                        {
                            root = "2.16.124.10.101.1.60.2.10",
                            extension = "RU",
                            useSpecified = true,
                            use = IIUse.BUS,
                        }
                    }
                },
                sender = new MCCI_MT002100CASender()
                {
                    typeCodeSpecified = true,
                    typeCode = CommunicationFunctionType.SND,
                    device = new MCCI_MT002100CADevice1()
                    {
                        classCode = EntityClassDevice.DEV,
                        classCodeSpecified = true,
                        determinerCode = "INSTANCE",
                        id = new II()
                        {
                            root = context.Produit.Root,
                            extension = context.Produit.NomApplicationCourt

                        },
                        name = new ST
                        {
                            Text = new string[] { context.Produit.NomApplicationLong }
                        }
                    }
                },

                controlActEvent = new PRPA_IN101103CAMFMI_MT700751CAControlActEvent()
                {
                    classCode = ActClassControlAct.CACT,
                    classCodeSpecified = true,
                    moodCode = "EVN",
                    id = new II() { root = context.Produit.Root, extension = EventId.New() },
                    code = new CV() { code = "PRPA_TE101103CA" },
                    statusCode = new CS() { code = "completed" },
                    queryByParameter = new PRPA_IN101103CAMFMI_MT700751CAQueryByParameter()
                    {
                        queryId = new II() { root = id },
                        parameterList = GetParameterList(context.Patient)
                    },
                    author = new MFMI_MT700751CAAuthor()
                    {
                        time = new TS() { value = creationTime },
                        Item = new COCT_MT090102CAAssignedEntity()
                        {
                            classCode = "ASSIGNED",
                            id = new II()
                            {
                                root = "2.16.840.1.113883.4.277",
                                extension = context.Professionnel.Niu,
                                use = IIUse.BUS,
                                displayable = true,
                                displayableSpecified = true
                            },
                            assignedPerson = new COCT_MT090102CAPerson()
                            {
                                name = new PN()
                                {
                                    Items = new ENXP[]
                                    {
                                        new enfamily() {Text = new[] { context.Professionnel.Nom }},
                                        new engiven() {Text = new[] { context.Professionnel.Prenom }}
                                    }
                                },
                                asHealthCareProvider = GetHealthCareProvider(context)
                            }
                        }
                    },
                    location = new MFMI_MT700751CALocation()
                    {
                        serviceDeliveryLocation = new COCT_MT240012CAServiceDeliveryLocation()
                        {
                            id = new II()
                            {
                                root = "2.16.840.1.113883.4.273",
                                extension = context.Bureau.Niu,
                                displayable = true,
                                displayableSpecified = true,
                                use = IIUse.BUS
                            },
                            location = new COCT_MT240012CAPlace()
                            {
                                name = new ST() { Text = new[] { context.Bureau.Nom } }
                            }
                        }
                    }
                }
            };

            return inputMessage;
        }

        /// <summary>
        /// Returns null when the professional has no NoPermis, which leaves asHealthCareProvider
        /// unset. Otherwise NoPermis is sent as the extension, with TypeNumeroPermis as the
        /// identifier root.
        /// </summary>
        private static COCT_MT090102CAHealthCareProvider GetHealthCareProvider(DsqContext context)
        {
            if (!string.IsNullOrEmpty(context.Professionnel.NoPermis))
            {
                return new COCT_MT090102CAHealthCareProvider()
                {
                    id = new II()
                    {
                        root = context.Professionnel.TypeNumeroPermis,
                        extension = context.Professionnel.NoPermis,
                        use = IIUse.BUS,
                        displayable = true,
                        displayableSpecified = true
                    }
                };
            }

            return null;
        }

        /// <summary>
        /// Chooses exactly one client identifier for the query: Niu when it is non-empty, otherwise
        /// NoAssuranceMaladie. The array always holds a single entry.
        /// </summary>
        private static PRPA_MT101103CAParameterList GetParameterList(DsqPatient patient)
        {
            if (!string.IsNullOrEmpty(patient.Niu))
            {
                return
                    new PRPA_MT101103CAParameterList
                    {
                        clientId = new[]
                        {
                            new PRPA_MT101103CAClientId
                            {
                                value = new II() {root = "2.16.840.1.113883.4.56", extension = patient.Niu}
                            }
                        }
                    };
            }

            // This is the fallback path when Niu is null or empty. Spaces are stripped, so "ABCD
            // 1234 5678" becomes "ABCD12345678". NoAssuranceMaladie must be non-null on this path,
            // because Replace is called on it directly.
            return new PRPA_MT101103CAParameterList
            {
                clientId = new[]
                {
                    new PRPA_MT101103CAClientId
                    {
                        value = new II()
                            {root = "2.16.124.10.101.1.60.100", extension = patient.NoAssuranceMaladie.Replace(" ", ""), displayableSpecified = true, displayable = true}
                    }
                }
            };
        }
    }
}
