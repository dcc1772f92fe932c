/*
 * A client inspector that rebuilds each outgoing request as a DSQMessage and signs its Body with
 * the certificate. It adds the signature, and the context's SignatureKey when present, as Security
 * headers. Request and reply can be written to a log folder. Each reply is parsed for an
 * acknowledgement, and any reported issue ends in a DsqException. Interaction, Context and
 * MessageProcessor are set by DsqEndpointBehavior when it adds the inspector.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Xml;
using Syrafen.Shared.Common;
using Syrafen.Shared.DSQ.Interractions;

namespace Syrafen.Shared.DSQ.MessageHelper
{
    public class DSQMessageInspector : IClientMessageInspector, IDispatchMessageInspector
    {
        public Signature.InteractionsDsq Interaction { get; set; }
        public DSQMessageProcessorHandler MessageProcessor { get; set; }

        public DsqContext Context { get; set; }

        /// <summary>
        /// The reply is logged before it is checked, so a failing reply is still written to disk.
        /// </summary>
        public void AfterReceiveReply(ref Message reply, object correlationState)
        {

            if (!String.IsNullOrWhiteSpace(DsqSettings.DsqLogPath))
            {
                var fileName = $"{DateExtension.Format(DateTime.Now,"yyyyMMddHHmmssffffff")}_{Interaction}_Response.xml";
                var logFolder = DsqSettings.DsqLogPath;

                // The log path nests the Niu folders as DsqLogPath/professional Niu/patient Niu,
                // and an empty Niu skips its level.
                if (!String.IsNullOrEmpty(Context.Professionnel?.Niu))
                {
                    logFolder = Path.Combine(logFolder, Context.Professionnel.Niu);

                }
                if (!String.IsNullOrEmpty(Context.Patient?.Niu))
                {
                    logFolder = Path.Combine(logFolder, Context.Patient.Niu);
                }
                if (!Directory.Exists(logFolder))
                {
                    Directory.CreateDirectory(logFolder);
                }
                logFolder = Path.Combine(logFolder, fileName);
                // File names start with a timestamp down to fractions of a second, then the
                // interaction and Response, so files sort by time.
                File.WriteAllText(logFolder, reply.ToString());
            }
            // The reply is reparsed with the hl7 and hl7-2 prefixes bound, so the acknowledgement
            // queries below can use them.
            var xmlDocument = new HL7V3Document(reply.ToString() ?? String.Empty);

            ParseAndThrowErrors(xmlDocument);
        }

        private void ParseAndThrowErrors(HL7V3Document xmlDocument)
        {
            // Without a context the reply is accepted unchecked.
            if (Context == null)
            {
                return;
            }
            // A reply with no acknowledgement in either namespace counts as an error.
            var acknowledgement = Acknowledgement.Parse(xmlDocument);
            if (acknowledgement == null)
                throw new DsqException("No acknowledgement received");
            var detectedIssues = acknowledgement.ParseDetectedIssues();

            // Issues are joined with CRLF as "code - text", and a location adds its own line. For
            // example, two issues give "A - x\r\nB - y\r\nlocation: z" when only the second has a
            // location.
            if (detectedIssues.Count > 0)
            {
                string exceptionText = "";
                foreach (var detectedIssue in detectedIssues)
                {
                    if (exceptionText != "")
                        exceptionText += "\r\n";
                    exceptionText += detectedIssue.Code + " - " + detectedIssue.Text;
                    if (detectedIssue.Location != null) exceptionText += "\r\nlocation: " + detectedIssue.Location;
                }
                // With no handler the combined text is thrown directly.
                if (Context.OnError == null)
                    throw new DsqException(exceptionText);

                // The handler may rewrite ErrorMessage, and the exception then carries the
                // rewritten text. A reply with issues therefore always throws.
                var args = new OnErrorEventArgs(exceptionText);
                Context.OnError(args);
                throw new DsqException(args.ErrorMessage);

            }
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // Requests are refused before anything is built when the context is missing or the
            // master switch is off.
            if (Context == null) throw new DsqException(Messages.dsq_context_manquant);
            if (!DsqSettings.DsqMasterEnabled) throw new DsqException(Messages.dsq_non_active);

            // Loads the request's text form to pull out the body. The lookup matches the qualified
            // name s:Body, so the envelope must use the s prefix.
            var xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(request.ToString());

            //Obtention du contenu du message
            var bodyPayload = new XmlDocument
                              {
                                  InnerXml = xmlDocument.GetElementsByTagName("s:Body")[0].InnerXml
                              };

            // The optional processor can change the payload document in place before it is wrapped
            // and signed. The body must hold a single root element for InnerXml to load.
            MessageProcessor?.Invoke(bodyPayload);

            // Rebuilding with the Id Signature_E gives the Body the target that the signature
            // reference points to.
            var messageDsq = new DSQMessage(request.Version, request.Headers.Action, bodyPayload, "Signature_E");
            // Reparses the new message so that the signature is computed over exactly the text
            // DSQMessage produces.
            xmlDocument.LoadXml(messageDsq.ToString());

            string signedKey = null;
            XmlElement signatureElement = null;
            //obtention de la signature
            switch (Signature.GetSignatureRequirement(Interaction))
            {
                case Signature.SignatureRequirements.I:
                    signedKey = Context.SignatureKey;
                    break;
                default:
                    break;
            }

            // Computes the signature over the Body that carries Id Signature_E and returns the
            // Signature element without inserting it into the document.
            var signatureE = Signature.SigneXmlSignatureE(xmlDocument.OuterXml);

            // The signature goes in a WS-Security header with the actor IntervenantEmetteur.
            messageDsq.Headers.Add(MessageHeader.CreateHeader("Security", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd", signatureE, false, "IntervenantEmetteur"));
            // The signature key gets its own Security header under a different namespace, with the
            // actor IntervenantOrigine.
            if (signedKey != null)
            {
                messageDsq.Headers.Add(MessageHeader.CreateHeader("Security", "http://cais-icp.org/v1", signedKey, false, "IntervenantOrigine"));
            }

            if (signatureElement != null)
            {
                messageDsq.Headers.Add(MessageHeader.CreateHeader("Security", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd", signatureElement, false, "SignatureJuridique"));
            }

            // Replaces the outgoing message, so WCF sends the signed DSQMessage. The log below
            // therefore records the message actually sent.
            request = messageDsq;

            if (!String.IsNullOrWhiteSpace(DsqSettings.DsqLogPath))
            {
                var fileName = $"{DateExtension.Format(DateTime.Now, "yyyyMMddHHmmssffffff")}_{Interaction}_Request.xml";
                var logFolder = DsqSettings.DsqLogPath;

                if (!String.IsNullOrEmpty(Context.Professionnel?.Niu))
                {
                    logFolder = Path.Combine(logFolder, Context.Professionnel.Niu);

                }
                if (!String.IsNullOrEmpty(Context.Patient?.Niu))
                {
                    logFolder = Path.Combine(logFolder, Context.Patient.Niu);
                }
                if (!Directory.Exists(logFolder))
                {
                    Directory.CreateDirectory(logFolder);
                }
                logFolder = Path.Combine(logFolder, fileName);
                File.WriteAllText(logFolder, request.ToString());
            }

            // No correlation state is needed, because AfterReceiveReply ignores it.
            return null;
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState) { }
    }
}
