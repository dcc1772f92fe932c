/*
 * Delivers a dispensing XML message in order: it parses and validates the message, writes it as
 * "<WorkOrderNumber>.xml" to a main folder and an optional copy folder, hands a serialized string
 * to an FTP step, and then reports the work order as accepted. Send drives this whole path. Folder
 * writes go through InvokeWithCredentialsIfNeeded, which impersonates only when the inherited
 * AreCredentialsRequired says so. The only state is the result callback, which must be set through
 * SetDispenserMessageCallback before Send, or no result is reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using InfraBase = Infrastructure.Common;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Unity;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.Dispensing.Base;
using Infrastructure.Common.Helpers;

namespace Pharmacy.Dispensing.Pacmed
{
    public class PacmedMessenger : FileMessenger<PacmedRequestDataContract>, IPacmedMessenger
    {
        public const string FileExtension = "xml";
        public Action<DispenserMessageDataContract> DispenserMessageCallback { get; private set; }
        
        public void Send(string folderPath, string copyFolderPath, DispenserOutputFileParamDataContract dispenserOutputFileParam, 
             PacmedRequestDataContract request, string networkPathUser, string networkPathPassword)
        {
            if (request == null)
            {
                throw new Exception("The request is null.");
            }
            // A folder is needed only when FTP is off: an empty folder with FTP active passes this
            // check, and then no local file is written.
            if ((string.IsNullOrEmpty(folderPath) || folderPath == DeviceConfigurationDataContract.EmptyValue) && 
                (dispenserOutputFileParam == null || !dispenserOutputFileParam.IsFtpTransmissionActive))
            {
                throw new Exception("The folder path is not specified.");
            }

            // LoadXml throws on malformed text, so a bad message fails here before any file is
            // written or any result is queued.
            var xDocument = CreateXDocumentForMessage(request.Message);
            
            var validator = InfraBase.GlobalContainer.Unity.Resolve<IPacmedMessageValidator>();
            // The validator is resolved from the global container on each call. Validation runs
            // before all the writes below, so a rejected document leaves no output.
            validator.Validate(xDocument);

            var fileName = $"{request.WorkOrderNumber}.{FileExtension}";

            if (!string.IsNullOrEmpty(folderPath) && folderPath != DeviceConfigurationDataContract.EmptyValue)
            {
                Action action = () =>
                {
                    xDocument.Save(Path.Combine(folderPath, fileName)); 
                };

                InvokeWithCredentialsIfNeeded(action, folderPath, networkPathUser, networkPathPassword);
            }

            if (!string.IsNullOrEmpty(copyFolderPath) && copyFolderPath != DeviceConfigurationDataContract.EmptyValue)
            {
                Action action = () =>
                {
                    xDocument.Save(Path.Combine(copyFolderPath, fileName));
                };

                InvokeWithCredentialsIfNeeded(action, copyFolderPath, networkPathUser, networkPathPassword);
            }

            // This check runs after the folder writes, so a missing FTP encoding throws with the
            // local files already saved and no result queued.
            if (dispenserOutputFileParam != null && dispenserOutputFileParam.IsFtpTransmissionActive 
                && dispenserOutputFileParam.Encoding == null)
            {
                throw new Exception("Ftp encoding is not set.");
            }

            // Serializes the document and calls TransmitViaFtp whenever parameters are supplied,
            // even when FTP is inactive.
            if (dispenserOutputFileParam != null)
            {
                using (var stringWriter = new StringWriterEncoding(dispenserOutputFileParam.Encoding))
                {
                    var xmlWriterSettings = new XmlWriterSettings
                    {
                        Encoding = dispenserOutputFileParam.Encoding
                    };
                    using (var writer = XmlWriter.Create(stringWriter, xmlWriterSettings))
                    {
                        xDocument.WriteTo(writer);
                        // Flush pushes the XmlWriter's buffered output into the string builder;
                        // reading the builder before flushing could return a truncated document.
                        writer.Flush();
                        TransmitViaFtp(dispenserOutputFileParam, fileName, stringWriter.GetStringBuilder().
                            ToString());
                    }
                }
            }

            QueueMessage(request);
        }
        
        private void InvokeWithCredentialsIfNeeded(Action action, string filePath, string networkPathUser, string networkPathPassword)
        {
            if (action == null)
            {
                return;
            }

            if (AreCredentialsRequired(filePath, networkPathUser, networkPathPassword))
            {
                FileHelper.InvokeWithCredentials(action, networkPathUser, networkPathPassword);
            }
            else
            {
                action();
            }
        }
        
        internal virtual XmlDocument CreateXDocumentForMessage(string message)
        {
            var xDocument = new XmlDocument();
            xDocument.LoadXml(message);
            return xDocument;
        }

        /// <summary>
        /// Reports the work order as Accepted and Finished as soon as Send reaches this point, with
        /// one result item that carries the request's work order number and uses its requestor as
        /// the target.
        /// </summary>
        private void QueueMessage(PacmedRequestDataContract request)
        {
            if (DispenserMessageCallback == null)
            {
                return;
            }

            var message = new DispenserMessageDataContract
            {
                Identifier = request.UniqueId.ToString("N"),
                DeviceType = DeviceType.Pacmed,
                Type = DispenserMessageType.WorkOrderResults,
                State = DispenserMessageState.Finished,
                EventObject = new DispenserStatusResultsDataContract
                {
                    TargetId = request.RequestorId,
                    Items = new List<DispenserStatusResultDataContract>
                    {
                        new DispenserStatusResultDataContract
                        {
                            WorkOrderNumber = request.WorkOrderNumber,
                            WorkOrderStatus = OutputStatus.Accepted
                        }
                    }
                }
            };

            DispenserMessageCallback.Invoke(message);
        }

        public void SetDispenserMessageCallback(Action<DispenserMessageDataContract> callback)
        {
            DispenserMessageCallback = callback;
        }

        /// <summary>
        /// StringWriter reports UTF-16 by default, and XmlWriter takes the declaration's encoding
        /// from the writer. Overriding Encoding makes the emitted declaration name the FTP encoding
        /// instead.
        /// </summary>
        private class StringWriterEncoding : StringWriter
        {
            private readonly Encoding _encoding;
            
            public StringWriterEncoding(Encoding encoding)
            {
                _encoding = encoding;
            }

            public override Encoding Encoding
            {
                get { return _encoding; }
            }
        }
    }
}
