/*
 * Turns a patient payment card contract into display strings for one list entry, reading the
 * contract on every access and tolerating a null card.
 */
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient;
using PatientPaymentCardItemViewModelResources = Pharmacy.Presentation.ViewModel.Resources.PatientPaymentCardItemViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    public class PatientPaymentCardItemViewModel
    {     
        public PatientPaymentCardItemViewModel(PatientPaymentCardDataContract patientPaymentCard)
        {
            PatientPaymentCard = patientPaymentCard;
        }

        public PatientPaymentCardDataContract PatientPaymentCard
        {
            get;
            set;
        }

        /// <summary>
        /// Empty when the card or its CardType is null; otherwise the localized text of the
        /// CardType value.
        /// </summary>
        public string CardType { get { return PatientPaymentCard?.CardType == null ? string.Empty : PatientPaymentCard.CardType.Value.GetLocalizedText(); } }

        /// <summary>
        /// Unlike CardType and ExpiryDate, this and CardholderName give null rather than empty when
        /// there is no card.
        /// </summary>
        public string MaskedCardNumber { get { return PatientPaymentCard?.MaskedCardNumber; } }
        
        public string ExpiryDate { get {
                // The null check is on ExpiryDate, but the text shown comes from
                // FormattedExpiryDate, inserted into the localized Expiration format string.
                return PatientPaymentCard?.ExpiryDate == null ? string.Empty : string.Format(PatientPaymentCardItemViewModelResources.Expiration, PatientPaymentCard.FormattedExpiryDate());
            }
        }

        public string CardholderName { get { return PatientPaymentCard?.CardholderName; } }
    }
}
