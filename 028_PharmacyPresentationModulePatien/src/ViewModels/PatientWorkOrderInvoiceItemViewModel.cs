/*
 * Wraps one accounts-receivable invoice contract as a display row, exposing its fields as
 * read-only properties that yield null when the contract is null. Date and status become localized
 * text, and a language change re-raises the date so bindings re-read it.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using System;
using System.Globalization;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientWorkOrderInvoiceItemViewModel : CompositeViewModel
    {
        public ARInvoiceDataContract ARInvoiceDataContract { get; set; }

        public PatientWorkOrderInvoiceItemViewModel(ARInvoiceDataContract arInvoiceDataContract)
        {
            ARInvoiceDataContract = arInvoiceDataContract;
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            // Base handling runs first, then InvoiceDate is re-announced so its text is re-read.
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => InvoiceDate);
        }


        public string InvoiceDate
        {
            get
            {
                // A missing contract or a missing date both give an empty string rather than null.
                if (ARInvoiceDataContract?.InvoiceDate == null) return string.Empty;
                // The culture comes from the application context's active culture name, not from a
                // culture argument.
                return DateTimeFormatter.GetLocalizedDate(ARInvoiceDataContract.InvoiceDate, LanguageHelper.ConvertToCultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName));
            }
        }

        public long? InvoiceNumber
        {
            get { return ARInvoiceDataContract?.InvoiceNum; }
        }

        public Guid? InvoiceUniqueId
        {
            get { return ARInvoiceDataContract?.UniqueId; }
        }
        

        public decimal? ProvincialTax
        {
            get { return ARInvoiceDataContract?.ProvincialTax; }
        }

        public decimal? FederalTax
        {
            get { return ARInvoiceDataContract?.FederalTax; }
        }

        public decimal? Total
        {
            get { return ARInvoiceDataContract?.TotalAmount; }
        }

        public ARInvoiceStatus? Status
        {
            get { return ARInvoiceDataContract?.Status; }
        }


        public string StatusText
        {
            get
            {
                // A refund always shows the refunded text, whatever the status; otherwise the
                // status value is cast to Enum to get its localized text.
                return ARInvoiceDataContract?.IsRefund == true ? Resources.PatientWorkOrderInvoiceItemViewModel.Refunded : ((System.Enum)ARInvoiceDataContract?.Status).GetLocalizedText();
            }
        }

        public bool IsDeleted
        {
            // Any non-null Deleted value marks the invoice as deleted.
            get { return ARInvoiceDataContract?.Deleted != null; }
        }

    }
}
