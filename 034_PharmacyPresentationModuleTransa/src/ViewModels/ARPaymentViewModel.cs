/*
 * Presents one AR payment as read-only display properties: it localizes the status and card type,
 * formats dates in the active culture and the local time zone, and gives null card fields when no
 * payment card is attached. Every getter reads the payment contract held since construction, so
 * each value reflects the contract's state at the moment it is read.
 */
using System;
using System.Reflection;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class ARPaymentViewModel : ContainerViewModel
    {
        private readonly ARPaymentDataContract _arPayment;

        public ARPaymentViewModel(ARPaymentDataContract arPayment) : base(typeof(ARPaymentViewModel).Name)
        {
            _arPayment = arPayment;
        }

        public long PaymentNum
        {
            get { return _arPayment.PaymentNum; }
        }

        public string Status
        {
            get { return _arPayment.Status.GetLocalizedText(); }
        }
        
        public string Date
        {
            get
            {
                // The stored creation date is converted to local time and then formatted with the
                // culture named by the application context's active culture.
                return DateTimeFormatter.GetLocalizedDate(
                    _arPayment.CreationDate.ToLocalTime(),
                    this.ViewModelFactory.ApplicationContext.ActiveCultureName.ConvertToCultureInfo(),
                    TimeZoneInfo.Local);
            }
        }

        public decimal Amount
        {
            get { return _arPayment.Amount; }
        }

        public string CardType
        {
            // With no PaymentCard the null-conditional gives null here, and the same holds for
            // CardNumber and CardExpiration.
            get { return _arPayment.PaymentCard?.CardType.GetLocalizedText(); }
        }

        public string CardNumber
        {
            get { return _arPayment.PaymentCard?.MaskedCardNumber; }
        }

        public string CardExpiration
        {
            get { return _arPayment.PaymentCard?.FormattedExpiryDate(); }
        }

        public string TransactionNumber
        {
            get { return _arPayment.ResponseTransactionNumber; }
        }

        public string ReferenceNumber
        {
            get { return _arPayment.ReferenceNum; }
        }

        public string AuthorizationCode
        {
            get { return _arPayment.AuthorizationCode; }
        }

        public string ProcessingDate
        {
            get
            {
                // The host processing date is nullable, and when it is unset the result is an
                // empty string rather than a formatted date.
                if (_arPayment.HostProcessingDateTime == null)
                {
                    return string.Empty;
                }

                return DateTimeFormatter.GetLocalizedDate(
                    _arPayment.HostProcessingDateTime.Value.ToLocalTime(),
                    this.ViewModelFactory.ApplicationContext.ActiveCultureName.ConvertToCultureInfo(),
                    TimeZoneInfo.Local);
            }
        }

        public string ErrorCode
        {
            get { return _arPayment?.ResponseCode; }
        }

        public bool HasErrorCode
        {
            get
            {
                // Only a non-empty response code other than "00" counts as an error: null, "" and
                // "00" give false, and "05" gives true.
                return !string.IsNullOrEmpty(_arPayment.ResponseCode) && _arPayment.ResponseCode != "00";
            }
        }

        public string Message
        {
            get { return _arPayment.PaymentMessage; }
        }
    }
}
