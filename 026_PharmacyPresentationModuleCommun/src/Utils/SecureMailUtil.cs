using Infrastructure.DataContract.Messaging.MailDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;

namespace Pharmacy.Presentation.Module.Communications
{
    /// <summary>
    /// The patient shown for a message: the secure-mail patient, else the patient linked to a fax.
    /// </summary>
    public static class SecureMailUtil
    {
        /// <summary>
        /// The patient of the secure-mail data as "first name surname", or empty when there is none.
        /// </summary>
        public static string GetPatientLabel(SecureMailData secureMailData)
        {
            var patient = secureMailData?.SecureMailPatient;
            return patient == null ? string.Empty : patient.FirstName + " " + patient.Surname;
        }

        /// <summary>
        /// The patient of a secure-mail message, else the patient name of a fax, else empty.
        /// </summary>
        public static string GetPatientLabel(MailMessageDataContract message)
        {
            var secureMailMessage = message as SecureMailMessage;
            if (secureMailMessage?.SecureMailData?.SecureMailPatient != null)
            {
                return GetPatientLabel(secureMailMessage.SecureMailData);
            }

            var faxMessage = message as FaxMessage;
            return faxMessage?.PatientName ?? string.Empty;
        }
    }
}
