/*
 * Carries one accounts-receivable line between tiers, and adds extension methods that decide how
 * that line may be handled. A line links to its work order, invoice, patient, and either a
 * prescription service or a professional service, along with its amount, taxes and sign-off modes.
 * IsDeferred reads only the line's Source. The list overload of IsUpdatable finds the line's work
 * order and passes it to the single-work-order overload, which calls IsDeferred for its later
 * workflow stages. IsPostDated and ShouldBypassValidationSignOff compare lines against scheduled
 * transactions and a sign-off start date. None of these methods keep any state.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.AR
{
	[DataContract]
	public class ARDetailDataContract : DataContractBase
	{
		[DataMember]
		public DataContractBase WorkOrder { get; set; }

		[DataMember]
		public DataContractBase Invoice { get; set; }

		[DataMember]
		public ARInvoiceStatus? InvoiceStatus { get; set; }

		[DataMember]
		public DataContractBase Patient { get; set; }

		[DataMember]
		public string PatientLastName { get; set; }

		[DataMember]
		public string PatientFirstName { get; set; }

		[DataMember]
		public bool IsAnimalFile { get; set; }

		[DataMember]
		public DataContractBase PrescriptionService { get; set; }

		[DataMember]
		public Guid? PrescriptionRxUniqueId { get; set; }

		[DataMember]
		public long? PrescriptionRxNumber { get; set; }

		[DataMember]
		public long? PrescriptionTxNumber { get; set; }

		[DataMember]
		public Guid? PrescriptionProductUniqueId { get; set; }

		[DataMember]
		public Prescription.Enum.RxStatus? PrescriptionRxStatus { get; set; }

		[DataMember]
		public bool IsPrescriptionServiceBalanceOwing { get; set; }

		[DataMember]
		public DataContractBase ProfessionalService { get; set; }

		[DataMember]
		public long? ProfessionalServiceNumber { get; set; }

		[DataMember]
		public string Description { get; set; }

		[DataMember]
		public decimal Amount { get; set; }

		[DataMember]
		public EnumTaxable TaxableAttribute { get; set; }

		[DataMember]
		public decimal? FederalTax { get; set; }

		[DataMember]
		public decimal? ProvincialTax { get; set; }

		[DataMember]
		public decimal Qty { get; set; }

		[DataMember]
		public ARDetailSource? Source { get; set; }

		[DataMember]
		public Guid? ReversedByARDetailUniqueId { get; set; }

		[DataMember]
		public string PatientNote { get; set; }

		[DataMember]
		public DataContractBase TaskItem { get; set; }

		[DataMember]
		public Guid CreationUserUniqueId { get; set; }

		[DataMember]
		public DateTime CreationDate { get; set; }

		[DataMember]
		public Guid? ModificationUserUniqueId { get; set; }

		[DataMember]
		public DateTime? ModificationDate { get; set; }

		[DataMember]
		public DateTime? Deleted { get; set; }

		[DataMember]
		public ARDetailSignedMode RxEntryValidationSignedMode { get; set; }

		[DataMember]
		public ARDetailSignedMode ContainerContentValidationSignedMode { get; set; }

		[DataMember]
		public ARDetailSignedMode CounsellingSignedMode { get; set; }

		[DataMember]
		public List<ProductImageDataContract> ProductImages { get; set; }

		[DataMember]
		public PatientDataContract FullPatient { get; set; }

		[DataMember]
		public string CreationUserFullName { get; set; }

		/// <summary>
		/// Has no DataMember, so it is computed on each side and never serialized; a missing tax
		/// counts as zero, so Amount 10, FederalTax 0.50 and ProvincialTax null give 10.50.
		/// </summary>
		public decimal TotalAmount
		{
			get
			{
				decimal result = Amount;
				if (FederalTax.HasValue)
				{
					result += FederalTax.Value;
				}
				if (ProvincialTax.HasValue)
				{
					result += ProvincialTax.Value;
				}
				return result;
			}
		}
	}

	public static class ARDetailDataContractExtensions
	{
		/// <summary>
		/// A null line, or one with no Source, counts as not deferred; otherwise the answer comes
		/// from IsDeferredSource on the Source value.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
		public static bool IsDeferred(this ARDetailDataContract arDetail)
		{
			if (arDetail is not null && arDetail.Source.HasValue)
			{
				return arDetail.Source.Value.IsDeferredSource();
			}

			return false;
		}

		/// <summary>
		/// The work order is matched on UniqueId. If none matches, FirstOrDefault yields null and
		/// the other overload returns false.
		/// </summary>
		public static bool IsUpdatable(this ARDetailDataContract arDetail, IEnumerable<WorkOrderDataContract> workOrders)
		{
			if (arDetail?.WorkOrder is null || workOrders is null)
			{
				return false;
			}

			var workOrderInfo = workOrders.FirstOrDefault(wo => wo.UniqueId == arDetail.WorkOrder.UniqueId);
			return arDetail.IsUpdatable(workOrderInfo);
		}

		/// <summary>
		/// Decides from the work order's stage whether the line may still be edited, and returns
		/// false on null input.
		/// </summary>
		public static bool IsUpdatable(this ARDetailDataContract arDetail, WorkOrderDataContract workOrder)
		{
			if (arDetail is null || workOrder is null)
			{
				return false;
			}

			// Lines created by a balance-owing delivery are never editable, whatever the work
			// order's stage.
			if (arDetail.Source == ARDetailSource.BalanceOwingDelivery)
			{
				return false;
			}

			switch (workOrder.Status)
			{
				// While the prescription is still being entered or validated, every other line
				// stays editable.
				case WorkOrderStatus.RxDataEntry:
				case WorkOrderStatus.Validation:
					return true;

				// In these stages the line must not come from a deferred source, and the work
				// order must have either no current invoice or a closed one under ConfirmBeforePay
				// prepay mode.
				case WorkOrderStatus.Payment:
				case WorkOrderStatus.PackagingDelivery:
				case WorkOrderStatus.Completed:
					return
						!arDetail.IsDeferred() &&
						(
							workOrder.CurrentInvoice is null ||
							(
								workOrder.CurrentInvoice.Status == ARInvoiceStatus.Closed &&
								workOrder.PrePayMode == ARPrePayMode.ConfirmBeforePay
							)
						);
			}

			// Any status not listed above makes the line read-only.
			return false;
		}

		/// <summary>
		/// Looks for a scheduled transaction whose target type and id match the line's service.
		/// </summary>
		public static bool IsPostDated(this ARDetailDataContract arDetail, IEnumerable<ScheduledTransactionDataContract> _scheduledTransactions)
		{
			if (arDetail is null || _scheduledTransactions is null)
			{
				return false;
			}

			// The prescription service is checked first; when it is set, the professional service
			// is never looked at.
			if (arDetail.PrescriptionService is not null)
			{
				return _scheduledTransactions.Any(i => i.TargetType == TransactionTargetType.PrescriptionService && i.TargetUniqueId == arDetail.PrescriptionService.UniqueId);
			}

			if (arDetail.ProfessionalService is not null)
			{
				return _scheduledTransactions.Any(i => i.TargetType == TransactionTargetType.ProfessionalService && i.TargetUniqueId == arDetail.ProfessionalService.UniqueId);
			}

			return false;
		}

        /// <summary>
        /// A true result means sign-off can be skipped. That happens when the indicator or the list
        /// is null or empty, when the start date is blank or cannot be parsed, or when no line was
        /// created on or after that date.
        /// </summary>
        public static bool ShouldBypassValidationSignOff(this List<ARDetailDataContract> arDetails, IndicatorContentContainerValidationSignOffDataContract indicatorContentContainerValidationSignOff)
        {
            if (indicatorContentContainerValidationSignOff is null || arDetails is null || !arDetails.Any())
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(indicatorContentContainerValidationSignOff.IndicatorContentContainerValidationSignOffStartDate))
            {
                return true;
            }

            // TryParse reads the date with the current culture. Lines still at DateTime.MinValue
            // are ignored, so an unset creation date never forces sign-off.
            if (DateTime.TryParse(indicatorContentContainerValidationSignOff.IndicatorContentContainerValidationSignOffStartDate, out DateTime indicatorContentContainerValidationSignOffStartDate) && arDetails.Any(ar => ar.CreationDate > DateTime.MinValue && ar.CreationDate >= indicatorContentContainerValidationSignOffStartDate))
            {
                return false;
            }

            return true;
        }
    }
}
