using System;
using System.Linq;
using System.Printing;
using Infrastructure.Common;
using Infrastructure.Common.Log;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;

namespace Pharmacy.PrintingAgent.ClientServices
{
    public partial class PrintJobService
    {
        #region Printers

        /// <summary>
        /// Logs each printer device of this workstation whose logical name is no print queue known
        /// here, so that the jobs sent to it are known to fail. A failure of the check is logged
        /// only: it never stops the start.
        /// </summary>
        private void ValidateLogicalPrinterNames()
        {
            try
            {
                var request = new Request<DeviceReadParamDataContract>
                {
                    DataContract = new DeviceReadParamDataContract
                    {
                        WorkstationUniqueId = Credential.WorkstationUid,
                        DeviceTypes = new[] { DeviceType.Printer }
                    }
                };

                var devices = GlobalContainer.Unity.Resolve<IPharmacyCdmService>().ReadDevices(request).DataContract;
                if (devices == null)
                {
                    return;
                }

                using (var printServer = new LocalPrintServer())
                {
                    var queueNames = printServer
                        .GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections })
                        .SelectMany(queue => new[] { queue.Name, queue.FullName })
                        .ToList();

                    foreach (var device in devices)
                    {
                        var logicalName = device.DeviceConfigurations?
                            .FirstOrDefault(c => c.DeviceParameter != null && c.DeviceParameter.Property == DeviceParameterProperty.LogicalName)?.Value;
                        if (!string.IsNullOrEmpty(logicalName) && !queueNames.Contains(logicalName, StringComparer.OrdinalIgnoreCase))
                        {
                            MessageLogger.Send(string.Format("Printer '{0}' of device '{1}' is not installed on this workstation.", logicalName, device.Name));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ManageException(exception);
            }
        }

        #endregion
    }
}
