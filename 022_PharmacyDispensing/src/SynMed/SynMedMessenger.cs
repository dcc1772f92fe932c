/*
 * Writes a SynMed request's message out as a .dat file, then reports success through an optional
 * callback. Send checks its inputs and validates the message with a validator resolved from the
 * global container. It then saves the same text to the main folder and to the copy folder when
 * each is set, calls the base class FTP step, and finally builds a status message. The callback is
 * kept in a property set by SetDispenserMessageCallback, so it must be set before Send for a
 * status to be delivered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Pharmacy.Dispensing.Base;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Dispenser;
using Unity;

namespace Pharmacy.Dispensing.SynMed
{
    public class SynMedMessenger : FileMessenger<SynMedRequestDataContract>, ISynMedMessenger
    {
        public Action<DispenserMessageDataContract> DispenserMessageCallback { get; private set; }

        public const string FileExtension = "dat";

        public void Send(
            string folderPath,
            string copyFolderPath,
            DispenserOutputFileParamDataContract dispenserOutputFileParam,
            SynMedRequestDataContract request,
            string networkPathUser,
            string networkPathPassword)
        { 
            if (request == null)
            {
                throw new Exception("The request is null.");
            }

            // A missing main folder (null, empty, or the configuration's EmptyValue) is allowed
            // only when FTP transmission is active for this output.
            if (string.IsNullOrEmpty(folderPath) || folderPath == DeviceConfigurationDataContract.EmptyValue)
            {
                if(dispenserOutputFileParam == null || !dispenserOutputFileParam.IsFtpTransmissionActive) 
                {
                    throw new Exception("The folder path is not specified.");
                }
            }

            // The validator is resolved from GlobalContainer.Unity, not from any container passed
            // in. Validation runs before any write, so a validator exception leaves no file
            // behind.
            var validator = GlobalContainer.Unity.Resolve<ISynMedMessageValidator>();

            validator.Validate(request.Message);

            // Work order number 1234 gives the file name 1234.dat, and that same name is used in
            // every destination.
            var fileName = string.Format("{0}.{1}", request.WorkOrderNumber, FileExtension);

            if (!string.IsNullOrEmpty(folderPath) && folderPath != DeviceConfigurationDataContract.EmptyValue)
            {
                var filePath = Path.Combine(folderPath, fileName);
                SaveFile(filePath, request.Message, networkPathUser, networkPathPassword);
            }

            if(!string.IsNullOrEmpty(copyFolderPath) && copyFolderPath != DeviceConfigurationDataContract.EmptyValue)
            {
                var filePath = Path.Combine(copyFolderPath, fileName);
                SaveFile(filePath, request.Message, networkPathUser, networkPathPassword);
            }

            // Called on every send, whether or not a folder was written. The output parameters it
            // receives may be null when a main folder was given.
            TransmitViaFtp(dispenserOutputFileParam, fileName, request.Message);

            QueueMessage(request);
        }

        private void QueueMessage(SynMedRequestDataContract request)
        {
            if (DispenserMessageCallback == null)
            {
                return;
            }

            // The status is always Success with WorkOrderStatusUpdateSucceeded, and it is reached
            // only when the writes above returned without throwing. The identifier is the
            // request's unique id as 32 hex digits without hyphens.
            var dispenserMessage = new DispenserMessageDataContract
            {
                Identifier = request.UniqueId.ToString("N"),
                DeviceType = DeviceType.SynMed,
                Type = request.IsElectronicMar ? DispenserMessageType.ElectronicMarStatus : DispenserMessageType.WorkOrderStatus,
                State = DispenserMessageState.Success,
                EventObject = new DispenserStatusResultsDataContract
                {
                    TargetId = request.RequestorId,
                    Items = new List<DispenserStatusResultDataContract>
                    {
                        new DispenserStatusResultDataContract
                        {
                            WorkOrderNumber = request.WorkOrderNumber,
                            WorkOrderStatus = OutputStatus.WorkOrderStatusUpdateSucceeded
                        }
                    }
                }
            };

            DispenserMessageCallback.Invoke(dispenserMessage);
        }

        public void SetDispenserMessageCallback(Action<DispenserMessageDataContract> callback)
        {
            DispenserMessageCallback = callback;
        }
    }
}
