/*
 * Reads typed settings out of a device's configuration list, where each lookup is keyed by a
 * DeviceParameterProperty and the value is parsed into an enum where needed. Each method first
 * checks the device type and returns a fixed fallback for types the setting does not apply to:
 * null, the device's own type, or a default printing mode. For the types that do apply it uses
 * Single, so the list must hold exactly one entry for that property, or an
 * InvalidOperationException is thrown.
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using System.Linq;

namespace Infrastructure.DataContract.CDM
{
    public static class DeviceDataContractExtensions
    {
        public static string GetTargetIdentifier(this DeviceDataContract device)
        {
            if (device.Type != DeviceType.RemotePpc)
            {
                return null;
            }

            return device.DeviceConfigurations.Single(c => c.DeviceParameter.Property == DeviceParameterProperty.TargetIdentifier).Value;
        }

        public static DeviceType GetDispenserType(this DeviceDataContract device)
        {
            if (device.Type != DeviceType.RemotePpc)
            {
                return device.Type;
            }

            var dispenserType = device.DeviceConfigurations.Single(c => c.DeviceParameter.Property == DeviceParameterProperty.TargetDeviceType);
            // Enum.Parse accepts a member name or a numeric string and throws on anything else.
            // For example, a configured value of "Printer" yields DeviceType.Printer.
            return (DeviceType)DeviceType.Parse(typeof(DeviceType), dispenserType.Value);
        }

        public static string GetAssignedIdentifier(this DeviceDataContract device)
        {
            if (device.Type != DeviceType.RemotePpc)
            {
                return null;
            }

            return device.DeviceConfigurations.Single(c => c.DeviceParameter.Property == DeviceParameterProperty.AssignedIdentifier).Value;
        }

        public static DeviceFileType? GetFileType(this DeviceDataContract device)
        {
            // Only the three device types listed here have a file type, and every other device,
            // printers included, gets null.
            if (device.Type != DeviceType.SynMed && device.Type != DeviceType.Pacmed && device.Type != DeviceType.RemotePpc)
            {
                return null;
            }

            var fileType = device.DeviceConfigurations.Single(c => c.DeviceParameter.Property == DeviceParameterProperty.FileType);
            return (DeviceFileType)DeviceFileType.Parse(typeof(DeviceFileType), fileType.Value);
        }

        public static PdfPrintingMode GetPdfPrintingMode(this DeviceDataContract device)
        {
            if (device.Type != DeviceType.Printer)
            {
                return PdfPrintingMode.SpirePdf;
            }

            var printingMode = device.DeviceConfigurations.Single(c => c.DeviceParameter.Property == DeviceParameterProperty.PdfPrintingMode);
            return (PdfPrintingMode)PdfPrintingMode.Parse(typeof(PdfPrintingMode), printingMode.Value);
        }
    }
}
