/*
 * Builds display strings for prescribers, products, establishments and indication codes; three of
 * the five methods return an empty string for a null argument.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Interface;

namespace Pharmacy.DataContract.Common
{
    public static class PrescriptionFormatter
    {
        public static string GetStringFormattedPrescriberName(HealthProfessionalDataContract healthProfessional)
        {
            // The last name gets a leading space only when present: first name A and last name B
            // give 'A B', while an empty last name gives 'A'.
            if (healthProfessional != null)
                return string.Format("{0}{1}", healthProfessional.FirstName, string.IsNullOrEmpty(healthProfessional.LastName) ? string.Empty : " " + healthProfessional.LastName);
            else
                return string.Empty;
        }

        public static string GetStringFormattedPrescriberNameAndLicence(HealthProfessionalDataContract healthProfessional)
        {
            // Delegates entirely to FullNameWithLicense and makes no null check of its own.
            return healthProfessional.FullNameWithLicense();
        }

        public static string GetStringFormattedProduct(string medicationGenericName, string medicationStrength, string medicationForm)
        {
            // Null parts format as empty, but both spaces stay, so a null strength gives 'name
            // form' with two spaces.
            return string.Format("{0} {1} {2}", medicationGenericName, medicationStrength, medicationForm);
        }

        public static string GetStringFormattedEstablishmentName(EstablishmentDataContract establishment)
        {
            if (establishment != null)
                return establishment.Name;
            else
                return string.Empty;
        }

        public static string GetStringFormattedIndicationCode(IndicationCodeDataContract indicationCodeDataContract)
        {
            if (indicationCodeDataContract != null)
                return string.Format("{0} - {1}", indicationCodeDataContract.Code, indicationCodeDataContract.Description);
            else
                return string.Empty;
        }

    }
}
