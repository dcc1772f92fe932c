/*
 * Provides constant sample values for a refilled prescription row. The constructor is the only
 * writer of the four members with private setters, so they keep their sample values. The rest can
 * be reassigned, but as auto-properties they raise no change notification.
 */
using System;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.Views.RxListProvinceControls.Provinces.Design
{
	public class CommonRefilledPrescriptionItemDesignViewModel : BaseViewModel
	{
		public string RxNumber { get; set; }
		public string MedicationName { get; set; }
		public DateTime? ServiceDate { get; set; }
		public RxLegalStatus RxLegalStatus { get; set; }
		public string ServiceDateText { get; private set; }
		public string TxNumberPadded { get; private set; }
		public float? QtyIssued { get; private set; }
		public int RemainingDays { get; private set; }
		public string TransferDateText { get; set; }
		public short TransferredQty { get; set; }
		public bool IsTransferIn { get; set; }
		public float? RemainingQty { get; set; }
		public bool HasPrescriptionNote { get; set; }
		public bool HasDispenseNote { get; set; }
		public bool HasAlertNote { get; set; }
		public bool HasHoaCalendar { get; set; }
		public DelegateCommand ShowNotesCommand { get; set; }
		public bool IsSelected { get; set; }
		public string DeletedDisplayText { get; set; }

		/// <summary>
		/// HasDispenseNote, HasAlertNote and IsSelected stay false, and ShowNotesCommand stays
		/// null. ServiceDate takes the clock time at construction, while ServiceDateText carries a
		/// fixed date string that is not derived from it.
		/// </summary>
		public CommonRefilledPrescriptionItemDesignViewModel()
		{
			RxNumber = "19";
			MedicationName = "ATASOL 325MG COMPRIME";
			ServiceDate = DateTime.Now;
			RxLegalStatus = RxLegalStatus.None;
			ServiceDateText = "Service 2013-07-05";
			TxNumberPadded = "00000434";
			QtyIssued = 63;
			RemainingDays = 2;
			TransferDateText = "2013-03-06";
			TransferredQty = 9;
			IsTransferIn = false;
			RemainingQty = 60;
			DeletedDisplayText = "Deleted";
			HasPrescriptionNote = true;
			HasHoaCalendar = true;
		}
	}
}
