/*
 * Supplies a fixed set of sample prescription values for a dispense section, so its layout can be
 * shown without live data. The constructor fills the plain values once. DisDurStatus and
 * DisAuthority are rebuilt from resource strings on every read, and the first goes through a
 * private formatter given constant counts. The remaining members are auto-properties, so assigning
 * them later raises no change notification from their setters.
 */
using System;
using Infrastructure.WPF.Helpers;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Module.Prescription.Converter;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.Views.RxListProvinceControls.Provinces.Design
{
	public class ABDisPrescriptionSectionDesignViewModel : BaseViewModel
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
		public bool IsSelected { get; set; }
		public DelegateCommand ShowNotesCommand { get; set; }

		public string DisDurStatus
		{
			// The counts 3 and 2 produce "3", the issues text, a slash, then "2" and the managed
			// text.
			get { return FormatDisIssueStatus(3, 2); }
		}

		/// <summary>
		/// Any nonzero issue count takes the formatted branch, a negative one included. Only zero
		/// returns the single no-issue resource text, and then the managed count is ignored.
		/// </summary>
		private static string FormatDisIssueStatus(int disNoIssue, int disNoIssueManaged)
		{
			if (disNoIssue != 0)
			{
				return string.Format("{0} {1}/ {2} {3}"
					, disNoIssue, Prescription.Resources.Global.DisDurIssues
					, disNoIssueManaged, Prescription.Resources.Global.DisIssueManaged);
			}
			return Prescription.Resources.Global.DisDurNoIssue;
		}

		public ABDisPrescriptionSectionDesignViewModel()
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
			// Both dates take the clock time at construction, so unlike the other samples they
			// vary between instances.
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
			get
			{
                // Joins the two resource texts as "authority - location" on every read. Nothing is
                // cached.
                return string.Format("{0} - {1}", ViewModel.Resources.ServiceTreeItemViewModel.DisAuthorityDorvafen, ViewModel.Resources.ServiceTreeItemViewModel.LocationAssigned_Text);
			}
		}
	}
}
