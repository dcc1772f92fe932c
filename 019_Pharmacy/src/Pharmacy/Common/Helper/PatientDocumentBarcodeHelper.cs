/*
 * Recognises and builds patient document barcodes: the prefix "1" followed by the document number,
 * zero-padded to ten characters in total. IsPatientDocumentBarcode checks the length and prefix
 * and parses the rest as the number; GetBarcodeData builds the same format from a document.
 */
using Pharmacy.DataContract.Patient;
using System.Globalization;

namespace Pharmacy.Common.Helper
{
    public static class PatientDocumentBarcodeHelper
    {
        public const int PatientDocumentBarcodeLength = 10;
        public const string PatientDocumentBarcodePrefix = "1";

        public static bool IsPatientDocumentBarcode(string s, out long patientDocumentBarcodeNumber)
        {
            patientDocumentBarcodeNumber = 0;

            if (string.IsNullOrWhiteSpace(s))
            {
                return false;
            }

            // For example "1000004567" is accepted and yields 4567, while "123" fails the length
            // check and leaves the number at 0.
            return (s.Length == PatientDocumentBarcodeLength
                && s.StartsWith(PatientDocumentBarcodePrefix)
                && long.TryParse(s.Remove(0, PatientDocumentBarcodePrefix.Length), out patientDocumentBarcodeNumber));
        }

        public static bool IsPatientDocumentBarcode(string s)
        {
            return IsPatientDocumentBarcode(s, out _);
        }

        public static string GetBarcodeData(PatientDocumentDataContract patientDocument)
        {
            if (patientDocument == null)
            {
                return string.Empty;
            }

            // For example document number 4567 is padded to "000004567", giving "1000004567",
            // which the parser above reads back as 4567.
            return PatientDocumentBarcodePrefix + patientDocument.Number.ToString(CultureInfo.InvariantCulture)
                .PadLeft(PatientDocumentBarcodeLength - PatientDocumentBarcodePrefix.Length, '0');
        }
    }

}
