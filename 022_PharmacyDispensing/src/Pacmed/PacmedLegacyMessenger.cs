/*
 * Writes a Pacmed request message to a file named after its work order, then reports that the
 * order is waiting for acceptance. The file can go to a main folder, an optional copy folder and
 * the inherited FTP transmission. Send checks its inputs, builds the file name, does the writes
 * and the FTP call, and only then calls QueueMessage. So a failure while writing throws before any
 * status is reported. The status goes to a callback registered through
 * SetDispenserMessageCallback, and with none registered the status step does nothing.
 */
using System;
using System.IO;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.Dispensing.Base;

namespace Pharmacy.Dispensing.Pacmed
{
    /// <summary>
    /// Pacmed messenger.
    /// </summary>
    public class PacmedLegacyMessenger : FileMessenger<PacmedRequestDataContract>, IPacmedLegacyMessenger
    {
        /// <summary>
        /// Appended after the work order number and a dot to form the output file name.
        /// </summary>
        public const string FileExtension = "dat";

        /// <summary>
        /// Receiver of status messages, settable only through SetDispenserMessageCallback; while it
        /// is null, status messages are dropped.
        /// </summary>
        public Action<DispenserMessageDataContract> DispenserMessageCallback { get; private set; }

        public void Send(string folderPath, string copyFolderPath, DispenserOutputFileParamDataContract dispenserOutputFileParam, PacmedRequestDataContract request, string networkPathUser, string networkPathPassword)
        {
            if (request == null)
                throw new Exception("The request is null.");

            // A folder path counts as missing when it is null, empty or equal to the EmptyValue
            // sentinel. A missing folder is accepted only when FTP transmission is active.
            if (string.IsNullOrEmpty(folderPath) || folderPath == DeviceConfigurationDataContract.EmptyValue)
            {
                if (dispenserOutputFileParam == null || !dispenserOutputFileParam.IsFtpTransmissionActive)
                    throw new Exception("The folder path is not specified.");
            }

            // sending command message (e.g. 1234.dat)
            string fileName = $"{request.WorkOrderNumber}.{FileExtension}";
            // Same missing-path test as above, so with FTP active and no folder, no local file is
            // written.
            if (!string.IsNullOrEmpty(folderPath) && folderPath != DeviceConfigurationDataContract.EmptyValue)
            {
                SaveFile(Path.Combine(folderPath, fileName), request.Message, networkPathUser, networkPathPassword);
            }

            // The copy folder is optional and receives the same file name and content as the main
            // folder.
            if (!string.IsNullOrEmpty(copyFolderPath) && copyFolderPath != DeviceConfigurationDataContract.EmptyValue)
            {
                SaveFile(Path.Combine(copyFolderPath, fileName), request.Message, networkPathUser, networkPathPassword);
            }

            // Called whether or not a local file was written, with the same file name and message
            // text.
            TransmitViaFtp(dispenserOutputFileParam, fileName, request.Message);
            // Runs last, so the status is raised only after every write and the FTP call returned
            // without throwing.
            QueueMessage(request);
        }

        private void QueueMessage(PacmedRequestDataContract request)
        {
            if (DispenserMessageCallback == null)
            {
                return;
            }

            // Identifier is the request's UniqueId as 32 hex digits without hyphens. The message
            // carries one result for the work order, addressed to the requestor.
            var msg = new DispenserMessageDataContract
            {
                Identifier = request.UniqueId.ToString("N"),
                DeviceType = Infrastructure.DataContract.CDM.Enum.DeviceType.Pacmed,
                Type = Infrastructure.DataContract.Enum.DispenserMessageType.Status,
                State = Infrastructure.DataContract.Enum.DispenserMessageState.Received,
                EventObject = new DispenserStatusResultsDataContract
                {
                    TargetId = request.RequestorId,
                    Items = new System.Collections.Generic.List<DispenserStatusResultDataContract>
                    {
                        new DispenserStatusResultDataContract
                        {
                            WorkOrderNumber = request.WorkOrderNumber,
                            WorkOrderStatus = Infrastructure.DataContract.Enum.OutputStatus.WaitingForAcceptance
                        }
                    }
                }
            };

            // The delegate runs synchronously, before Send returns.
            DispenserMessageCallback(msg);
        }

        /// <summary>
        /// Replaces any earlier callback; passing null turns status reporting off.
        /// </summary>
        public void SetDispenserMessageCallback(Action<DispenserMessageDataContract> callback)
        {
            DispenserMessageCallback = callback;
        }
    }
}
