using System;
using System.Globalization;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.Module.Patient.Views;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.TaskItem.Enum;
using Pharmacy.DataContract.AR.Enum;
using System.Windows;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Wraps one work order for display. Every text property is derived on each read from
    /// WorkOrderDataContract, so nothing is cached and replacing the contract only needs change
    /// notification to refresh bindings.
    /// </summary>
    public class PatientWorkOrderItemViewModel : CompositeViewModel
    {
        public WorkOrderDataContract WorkOrderDataContract { get; set; }

        public PatientWorkOrderItemViewModel(WorkOrderDataContract workOrderDataContract) : base()
        {
            this.WorkOrderDataContract = workOrderDataContract;
        }

        /// <summary>
        /// Localized strings are rebuilt on read, so raising change notification is enough to
        /// redraw them in the new culture. A new culture-dependent property must be added to this
        /// list or it keeps the old language.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => WorkOrderNumber);
            RaisePropertyChanged(() => WorkOrderDate);
            RaisePropertyChanged(() => WorkOrderDeliveryShippedDateString);
            RaisePropertyChanged(() => WorkOrderDeliveryReceivedDateString);
            RaisePropertyChanged(() => WorkOrderDeliveryCarriersString);
            RaisePropertyChanged(() => WorkOrderDeliveryType);
            RaisePropertyChanged(() => WorkOrderDeliveryAddress);
            RaisePropertyChanged(() => WorkOrderDeliveryPhoneNumber);
            RaisePropertyChanged(() => WorkOrderStatusString);
            RaisePropertyChanged(() => PaymentType);
            RaisePropertyChanged(() => CreditCard);
            RaisePropertyChanged(() => MaxPaymentAmount);
            RaisePropertyChanged(() => WorkOrderSourceString);
            RaisePropertyChanged(() => DueDateString);
            RaisePropertyChanged(() => WorkOrderComment);
            RaisePropertyChanged(() => IsDeleted);
            RaisePropertyChanged(() => WorkOrderMainAccountFullName);
            RaisePropertyChanged(() => WorkOrderNumberAndMainAccountFullName);
        }

        public Guid WorkOrderUniqueId => WorkOrderDataContract?.UniqueId ?? Guid.Empty;

        /// <summary>
        /// Null contract yields an empty string rather than null, so the number-and-placed-by text
        /// below can concatenate it.
        /// </summary>
        public string WorkOrderNumber => WorkOrderDataContract != null ? string.Format(Resources.PatientWorkOrderItemViewModel.WorkOrderNumber, WorkOrderDataContract.WorkOrderNum) : string.Empty;

        /// <summary>
        /// CreationDate is converted to local time before both the date and the time are formatted
        /// with the active application culture, not the thread culture.
        /// </summary>
        public string WorkOrderDate => WorkOrderDataContract != null ? string.Format(Resources.PatientWorkOrderItemViewModel.PlacedOn, DateTimeFormatter.GetLocalizedDate(WorkOrderDataContract.CreationDate.ToLocalTime(), ViewModelFactory.ApplicationContext.ActiveCultureName.ConvertToCultureInfo(), TimeZoneInfo.Local), WorkOrderDataContract.CreationDate.ToLocalTime().GetLocalizedTime(ViewModelFactory.ApplicationContext.ActiveCultureName.ConvertToCultureInfo(), TimeZoneInfo.Local)) : string.Empty;

        /// <summary>
        /// Only an open invoice counts as a balance; no invoice, a non-open invoice or a null
        /// contract all give 0, never null.
        /// </summary>
        public decimal? CurrentBalance =>
                WorkOrderDataContract?.CurrentInvoice?.Status == ARInvoiceStatus.Open ?
                WorkOrderDataContract.CurrentInvoice.TotalAmount :
                0.0m;

        public bool HasInvoice => WorkOrderDataContract?.CurrentInvoice != null;

        public bool IsShipped => WorkOrderDataContract?.DeliveryShippedDate.HasValue ?? false;

        /// <summary>
        /// Unlike the neighbouring properties this calls the extension directly on the contract
        /// without a null check.
        /// </summary>
        public bool IsDelivered => WorkOrderDataContract.IsDelivered();

        public bool IsBlocked => WorkOrderDataContract?.Blocked.HasValue ?? false;

        public string WorkOrderDeliveryShippedDateString => (WorkOrderDataContract?.DeliveryShippedDate.HasValue ?? false) ? WorkOrderDataContract.DeliveryShippedDate.GetLocalizedDateTime(ViewModelFactory.ApplicationContext.ActiveCultureName.ConvertToCultureInfo(), TimeZoneInfo.Local) : string.Empty;

        /// <summary>
        /// Empty unless the order counts as delivered; otherwise shows only the date part of the
        /// most recent received date.
        /// </summary>
        public string WorkOrderDeliveryReceivedDateString => !WorkOrderDataContract.IsDelivered() ? string.Empty : DateTimeFormatter.GetLocalizedDate(WorkOrderDataContract.MostRecentDeliveryReceivedDate(), ViewModelFactory.ApplicationContext.ActiveCultureName.ConvertToCultureInfo(), TimeZoneInfo.Local);

        public string WorkOrderDeliveryCarriersString => WorkOrderDataContract.CarriersDisplay();

        public string WorkOrderDeliveryType => (WorkOrderDataContract?.DeliveryRouteType).GetLocalizedText();

        public string WorkOrderDeliveryAddress => WorkOrderDataContract?.DeliveryAddress?.FormattedLabelStyle();

        public string WorkOrderDeliveryPhoneNumber => PhoneNumberFormatter.GetFormattedPhoneNumberWithExtension(WorkOrderDataContract?.DeliveryPhoneNumber, WorkOrderDataContract?.DeliveryPhoneExtension);

        public string WorkOrderDeliveryNote => WorkOrderDataContract?.DeliveryComment;

        public WorkOrderDetailedStatus? WorkOrderStatus => WorkOrderDataContract.WorkOrderStatus(null);

        public string WorkOrderStatusString => WorkOrderStatus?.GetLocalizedText();

        public string PaymentType => WorkOrderDataContract != null ? WorkOrderDataContract.PrePayMode.GetLocalizedText() : string.Empty;

        /// <summary>
        /// Card details show only for credit-card prepay and only when a card display string
        /// exists, so a credit-card order without card data hides the section.
        /// </summary>
        public bool IsPaymentInfoVisible => WorkOrderDataContract?.PrePayMode == ARPrePayMode.CreditCard && !string.IsNullOrEmpty(CreditCard);

        public string CreditCard => WorkOrderDataContract.CreditCardDisplay();

        public decimal? MaxPaymentAmount => WorkOrderDataContract?.MaxPaymentAmount;

        public string WorkOrderSourceString => WorkOrderDataContract?.Source.GetLocalizedText();

        /// <summary>
        /// Returns null, not an empty string, when there is no due date. The final true argument is
        /// passed through to the formatter.
        /// </summary>
        public string DueDateString => (WorkOrderDataContract?.DueDate.HasValue ?? false) ? WorkOrderDataContract.DueDate.Value.GetLocalizedDateTime(ViewModelFactory.ApplicationContext.ActiveCultureName.ConvertToCultureInfo(), TimeZoneInfo.Local, true) : null;

        public string WorkOrderComment => WorkOrderDataContract?.Comment;

        public bool IsDeleted => WorkOrderDataContract?.Deleted.HasValue ?? false;

        /// <summary>
        /// The placed-by text appears only when the linked account belongs to the active patient
        /// and has a non-empty main account name. Otherwise it is empty, so orders placed from
        /// another patient's link show no name.
        /// </summary>
        public string WorkOrderMainAccountFullName => !string.IsNullOrEmpty((WorkOrderDataContract?.PharmacyLinkUserAccount?.PatientUniqueId == ViewModelFactory.ApplicationContext.ActivePatient?.UniqueId ? WorkOrderDataContract?.PharmacyLinkUserAccount?.MainAccountFullName() : string.Empty)) ? string.Format(Resources.PatientWorkOrderItemViewModel.WorkOrderPlacedBy, WorkOrderDataContract?.PharmacyLinkUserAccount?.MainAccountFullName()) : string.Empty;

        /// <summary>
        /// Falls back to the bare order number when there is no placed-by text.
        /// </summary>
        public string WorkOrderNumberAndMainAccountFullName => !string.IsNullOrEmpty(WorkOrderMainAccountFullName) ? string.Format(Resources.PatientWorkOrderItemViewModel.WorkOrderNumberPlacedBy, WorkOrderNumber, WorkOrderMainAccountFullName) : WorkOrderNumber;
    }
}
