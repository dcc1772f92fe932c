/*
 * Wraps one receipt item for display in a receipt list. The item is either a prescription service
 * or a professional service, and every property chooses its source by testing PrescriptionService
 * for null, reading the professional service when it is null. The cost stored on the receipt
 * (TotalCost) is compared with a cost recomputed from the service's latest claim transaction
 * (CurrentTotalCost), and ItemStatus uses that comparison together with the record's deleted
 * status.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System;
    using System.Globalization;
    using System.Linq;

    using Infrastructure.DataContract.Helper;

    using Pharmacy.DataContract.Common;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.ProfessionalService;
    using Pharmacy.DataContract.Receipt;
    using Pharmacy.Presentation.Container;

    public class ReceiptItemViewModel : ContainerViewModel
    {
        #region Attribute
        
        /// <summary>
        /// Held read-only and read again on each getter call, so displayed values follow the
        /// contract's current state rather than a copy taken in the constructor.
        /// </summary>
        private readonly ReceiptItemDataContract _receiptItem;

        #endregion

        #region Ctor

        public ReceiptItemViewModel(ReceiptItemDataContract receiptItem)
            : base(typeof(ReceiptItemViewModel).Name)
        {
            _receiptItem = receiptItem;
        }

        #endregion

        #region Properties

        public Guid UniqueId 
        {
            get
            {
                return this._receiptItem.PrescriptionService != null ?
                    this._receiptItem.PrescriptionServiceUniqueId.Value :
                    this._receiptItem.ProfessionalServiceUniqueId.Value; 
            }
        }

        public Guid PrescriptionUniqueId
        {
            get
            {
                // Professional-service items have no prescription, so they report Guid.Empty.
                return this._receiptItem.PrescriptionService != null
                           ? this._receiptItem.PrescriptionService.PrescriptionSpecific.UniqueId
                           : Guid.Empty;
            }
        }

        public bool IsPrescriptionService
        {
            get { return _receiptItem.PrescriptionService != null; }
        }

        public long Number 
        {
            get
            {
                return this._receiptItem.PrescriptionService != null ? this._receiptItem.PrescriptionService.RxNumber().Value : this._receiptItem.ProfessionalService.Number;
            }  
        }

        public string ServiceDate
        {
            get
            {
                // The date is formatted with the culture named in the application context and the
                // local time zone, so the text can differ between users with different settings.
                return Infrastructure.DataContract.Formatter.DateTimeFormatter.GetLocalizedDate(_receiptItem.ServiceDate, new CultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
            }
        }

        public string ItemType
        {
            get
            {
                return this._receiptItem.PrescriptionService != null ? EnumHelper.GetLocalizedText(this._receiptItem.PrescriptionService.PrescriptionSpecific.Attribute) : Resources.ReceiptItemViewModel.ClinicalService;
            }
        }

        /// <summary>
        /// Deleted items show Deleted. A non-deleted item shows PriceModified when its stored cost
        /// differs from the recomputed one, and an empty string otherwise. Example: stored 12.00,
        /// recomputed 10.00, not deleted gives PriceModified.
        /// </summary>
        public string ItemStatus
        {
            get
            {
                if (!this.IsDeleted && this._receiptItem.TotalCost != this.CurrentTotalCost)
                    return Resources.ReceiptItemViewModel.PriceModified;
                if (this.IsDeleted)
                    return Resources.ReceiptItemViewModel.Deleted;
                
                return string.Empty;
            }
        }

        public decimal TotalCost 
        {
            get
            {
                return this._receiptItem.TotalCost;
            }
        }

        public decimal CurrentTotalCost
        {
            get
            {
                if (this._receiptItem.PrescriptionService != null)
                    return this.GetPrescriptionServicePatientPays(this._receiptItem.PrescriptionService);
                // A professional service with no TotalCost gives zero without looking at its
                // claims.
                return this._receiptItem.ProfessionalService.TotalCost.HasValue
                    ? this.GetPofessionalServicePatientPays(this._receiptItem.ProfessionalService)
                    : decimal.Zero;
            }
        }

        public bool IsDeleted
        {
            get
            {
                return this._receiptItem.PrescriptionService != null
                          ? this._receiptItem.PrescriptionService.PrescriptionServiceSpecific.Status ==
                            RecordStatus.Deleted
                          : this._receiptItem.ProfessionalService.Status ==
                            RecordStatus.Deleted;
            }
        }

        #endregion

        #region Helper

        /// <summary>
        /// The patient pays the service total minus PreviouslyPaid on the last claim transaction in
        /// the list, with a null PreviouslyPaid counted as 0. With no claims the result is zero,
        /// not the full total. Example: total 50 and last PreviouslyPaid 35 gives 15.
        /// </summary>
        private decimal GetPrescriptionServicePatientPays(PrescriptionServiceDataContract prescriptionService)
        {
            var lastClaim = prescriptionService.PrescriptionServiceSpecific.ClaimTransactions.LastOrDefault();

            return lastClaim != null
                ? prescriptionService.PrescriptionServiceSpecific.TotalCost - lastClaim.PreviouslyPaid.GetValueOrDefault()
                : decimal.Zero;
        }

        /// <summary>
        /// Follows the same rule as the prescription version, but a null TotalCost counts as 0.
        /// Example: TotalCost 40 and last PreviouslyPaid null gives 40.
        /// </summary>
        private decimal GetPofessionalServicePatientPays(ProfessionalServiceDataContract professionalService)
        {
            var lastClaim = professionalService.ClaimTransactions.LastOrDefault();

            return lastClaim != null
                ? professionalService.TotalCost.GetValueOrDefault() - lastClaim.PreviouslyPaid.GetValueOrDefault()
                : decimal.Zero;
        }

        #endregion
    }
}
