/*
 * Fills a dispense section with fixed sample numbers, padded texts, quantities and note flags for
 * a layout preview. The constructor sets the same values, field for field, as the
 * ABDisPrescriptionSectionDesignViewModel sample, but this class exposes no issue-status text.
 * DisAuthority is the only computed member, and it reads two resource texts on every get. Every
 * other member is a plain auto-property set at most once, in the constructor.
 */
using System;
using Infrastructure.WPF.Helpers;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Module.Prescription.Converter;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Resources;

namespace Pharmacy.Presentation.Module.Prescription.Views.RxListProvinceControls.Provinces.Design
{
	public class DisPrescriptionSectionDesignViewModelNL : BaseViewModel
	{
		public bool DisPrescriptionSectionVisibility { get; set; }
		public long RxNumber { get; set; }
		public string RxNumberPadded { get; set; }
		public long TxNumber { get; set; }
		public string TxNumberPadded { get; set; }
		public long PreviousRxDisNumber { get; set; }
		public string PreviousRxDisNumberPadded { get; set; }
		public string RxDisNumber { get; set; }
		public string DispenseState { get; set; }
		public string DisDispenseState { get; set; }
		public string DisPrescriptionType { get; set; }
		public string Sig { get; set; }
		public string ServiceDateText { get; set; }
		public bool OtherMedicationVisibility { get; set; }
		public DateTime? PickupDate { get; set; }
		public DateTime? WrittenDate { get; set; }
		public float? PrescribedQty { get; set; }
		public float? RemainingQty { get; set; }
		public short? DaysSupply { get; set; }
		public bool HasPrescriptionNote { get; set; }
		public bool HasDispenseNote { get; set; }
		public bool HasHoaCalendar { get; set; }
		public DelegateCommand ShowNotesCommand { get; set; }
		public bool IsSelected { get; set; }

		/// <summary>
		/// Each long number and its padded text are set separately, for example RxNumber 6 beside
		/// "00006FHB". Nothing keeps such a pair in step if one of them is reassigned.
		/// DispenseState, HasDispenseNote, IsSelected and ShowNotesCommand are left at their
		/// defaults.
		/// </summary>
		public DisPrescriptionSectionDesignViewModelNL()
		{
			DisPrescriptionSectionVisibility = true;
			OtherMedicationVisibility = true;
			RxNumber = 6;
			RxNumberPadded = "00006FHB";
			PreviousRxDisNumber = 4;
			PreviousRxDisNumberPadded = "00004FGH";
			TxNumber = 8;
			TxNumberPadded = "00008FHB";
			RxDisNumber = "00008FHB";
			DisDispenseState = "Active";
			// Both dates are the clock time at the moment the object is built.
			PickupDate = DateTime.Now;
			WrittenDate = DateTime.Now;
			PrescribedQty = 30;
			RemainingQty = 30;
			DaysSupply = 30;
			DisPrescriptionType = "Online Dispense";
			Sig = "1 TABLET ONCE DAILY";
			ServiceDateText = "First Fill - 2013-02-03";
			HasPrescriptionNote = true;
			HasHoaCalendar = true;
		}

		public string DisAuthority
		{
            get { return string.Format("{0} - {1}", ViewModel.Resources.ServiceTreeItemViewModel.DisAuthorityDorvafen, ViewModel.Resources.ServiceTreeItemViewModel.LocationAssigned_Text); }
		}
	}
}
