/*
 * Presents one AR payment for display: its number, status, creation and processing dates, amount,
 * card details and payment processor response fields. The contract is private and supplied through
 * the constructor, so views see only the derived properties. OnLanguageChange re-notifies the
 * culture-dependent ones.
 */
using System;
using System.Globalization;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Composite;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientWorkOrderPaymentItemViewModel : CompositeViewModel
    {
        private ARPaymentDataContract ARPaymentDataContract { get; set; }

        public PatientWorkOrderPaymentItemViewModel(ARPaymentDataContract arPaymentDataContract) : base()
        {
            this.ARPaymentDataContract = arPaymentDataContract;
        }

        /// <summary>
        /// Only these five properties are re-notified on a culture change; the others are plain
        /// values from the contract.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => PaymentNum);
            RaisePropertyChanged(() => Status);
            RaisePropertyChanged(() => Date);
            RaisePropertyChanged(() => CardType);
            RaisePropertyChanged(() => ProcessingDate);
        }

        public long? PaymentNum => ARPaymentDataContract?.PaymentNum;

        public string Status => (ARPaymentDataContract?.Status).GetLocalizedText();

        /// <summary>
        /// Empty when there is no creation date; otherwise the date is converted to local time and
        /// formatted for the active culture.
        /// </summary>
        public string Date => ARPaymentDataContract?.CreationDate != null ? DateTimeFormatter.GetLocalizedDate(ARPaymentDataContract.CreationDate.ToLocalTime(), ViewModelFactory.ApplicationContext.ActiveCultureName.ConvertToCultureInfo(),  TimeZoneInfo.Local) : string.Empty;

        public decimal? Amount => ARPaymentDataContract?.Amount;

        public string CardType => (ARPaymentDataContract?.PaymentCard?.CardType).GetLocalizedText();

        public string CardNumber => ARPaymentDataContract?.PaymentCard?.MaskedCardNumber;

        public string CardExpiration => ARPaymentDataContract?.PaymentCard?.FormattedExpiryDate();

        public string TransactionNumber => ARPaymentDataContract?.ResponseTransactionNumber;

        public string ReferenceNumber => ARPaymentDataContract?.ReferenceNum;

        public string AuthorizationCode => ARPaymentDataContract?.AuthorizationCode;

        /// <summary>
        /// Uses the host processing timestamp, empty when it has no value, and shows only its
        /// localized date part.
        /// </summary>
        public string ProcessingDate => ARPaymentDataContract?.HostProcessingDateTime != null ? DateTimeFormatter.GetLocalizedDate(ARPaymentDataContract.HostProcessingDateTime.Value.ToLocalTime(), ViewModelFactory.ApplicationContext.ActiveCultureName.ConvertToCultureInfo(),  TimeZoneInfo.Local) : string.Empty;

        public string ErrorCode => ARPaymentDataContract?.ResponseCode;

        public bool HasErrorCode
        {
            get
            {
                // A null or empty response code and the code "00" both count as no error. Any
                // other code, for example "05", makes this true.
                return !string.IsNullOrEmpty(ARPaymentDataContract?.ResponseCode) && (ARPaymentDataContract?.ResponseCode != "00");
            }
        }

        public string Message => ARPaymentDataContract?.PaymentMessage;

        public bool IsDeleted => ARPaymentDataContract?.Deleted.HasValue ?? false;
    }
}
