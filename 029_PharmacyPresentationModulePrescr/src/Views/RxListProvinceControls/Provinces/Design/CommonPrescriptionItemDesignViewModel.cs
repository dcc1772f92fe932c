/*
 * Holds one prescription row's worth of constant sample values for a list item layout. Every value
 * is assigned once in the constructor, and nothing is computed. Most boolean flags start true.
 * TxNumberPadded and IsPreAuthorizedRefillsVisible have private setters, so they keep their
 * constructor values for the life of the object.
 */
using System;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.Helpers;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Module.Prescription.Converter;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Resources;
using Pharmacy.Presentation.ViewModelService;

namespace Pharmacy.Presentation.Module.Prescription.Views.RxListProvinceControls.Provinces.Design
{
	public class CommonPrescriptionItemDesignViewModel : BaseViewModel
	{
		public DateTime? StopDate { get; set; }
		public DelegateCommand ShowNotesCommand { get; set; }
		public RenewableState RenewableState { get; set; }
		public float? RemainingQty { get; set; }
		public bool DisPrescriptionSectionVisibility { get; set; }
		public bool FilterRxListNotAppliedIcon { get; set; }
		public bool HasAlertNote { get; set; }
		public bool HasCompliancePackPrintingType { get; set; }
		public bool HasDispenseNote { get; set; }
		public bool HasHoaCalendar { get; set; }
		public bool HasNote { get; set; }
		public bool HasPatientPortalRequest { get; set; }
		public bool HasPrescriptionNote { get; set; }
		public bool IsChecked { get; set; }
		public bool IsDeleted { get; set; }
		public bool IsInBatch { get; set; }
		public bool IsInBatchOnce { get; set; }
		public bool IsIconVisible { get; set; }
		public bool IsSelected { get; set; }
		public bool IsSigVisible { get; set; }
		public bool IsTransferIn { get; set; }
		public bool IsTransferOut { get; set; }
		public bool IsTransferRx { get; set; }
		public bool IsTransferInAndOut { get; set; }
		public bool IsVisible { get; set; }
		public bool VigilanceIncludeDURIcon { get; set; }
        public float? QtyIssued { get; set; }
		public int RemainingDays { get; set; }
		public short TransferredQty { get; set; }
		public string DeletedDisplayText { get; set; }
		public string LinkedText { get; set; }
		public string MedicationName { get; set; }
		public string PrescriberName { get; set; }
		public string PriceCode { get; set; }
		public string RemainingRefills { get; set; }
		public string RxNumberPadded { get; set; }
		public string ServiceCodes { get; set; }
		public string ServiceDateText { get; set; }
		public string Sig { get; set; }
		public string TransferDateText { get; set; }
		/// <summary>
		/// Only the constructor writes this, as it does IsPreAuthorizedRefillsVisible below, so
		/// outside code can read it but never replace it.
		/// </summary>
		public string TxNumberPadded { get; private set; }
		public bool HasPreAuthorizedRefill { get; set; }
		public bool IsPreAuthorizedRefillsVisible { get; private set; }
		
		/// <summary>
		/// Every flag set here is true except IsInBatchOnce. HasAlertNote, HasDispenseNote,
		/// IsTransferInAndOut and IsSelected are never assigned and stay false. ShowNotesCommand
		/// stays null, so a bound notes button gets no command. IsTransferIn and IsTransferOut are
		/// both true while the combined IsTransferInAndOut remains false.
		/// </summary>
		public CommonPrescriptionItemDesignViewModel()
		{
			DeletedDisplayText = "Deleted";
			DisPrescriptionSectionVisibility = true;
			FilterRxListNotAppliedIcon = true;
			HasCompliancePackPrintingType = true;
			HasHoaCalendar = true;
			HasNote = true;
			HasPatientPortalRequest = true;
			HasPrescriptionNote = true;
			IsChecked = true;
			IsDeleted = true;
			IsIconVisible = true;
			IsInBatch = true;
			IsInBatchOnce = false;
			IsSigVisible = true;
			IsTransferIn = true;
			IsTransferOut = true;
			IsTransferRx = true;
			IsVisible = true;
			LinkedText = "70000033";
			MedicationName = "APO ATORVASTATINE 10MG COMPRIME";
			PrescriberName = "MARC LEBLANC";
			PriceCode = "- B41";
			QtyIssued = 30;
			RemainingDays = 2;
			RemainingQty = 60;
			// RemainingRefills is a string, so the view receives the text "14" as given, not a
			// number to format.
			RemainingRefills = "14";
			RenewableState = RenewableState.NotDue;
			RxNumberPadded = "00000022";
			ServiceCodes = " O";
			ServiceDateText = "Service: 2013-03-06";
			Sig = "PRENEZ 1 COMPRIMÉ 1 FOIS PAR JOUR - LE SOIR AU COUCHER (LIPIDES)";
			// StopDate is the clock time at construction, while every other sample here is a
			// constant.
			StopDate = DateTime.Now;
			TransferDateText = "2013-03-06";
			TransferredQty = 9;
			TxNumberPadded = "00002916";
			VigilanceIncludeDURIcon = true;
			HasPreAuthorizedRefill = true;
			IsPreAuthorizedRefillsVisible = true;
		}
	}
}
