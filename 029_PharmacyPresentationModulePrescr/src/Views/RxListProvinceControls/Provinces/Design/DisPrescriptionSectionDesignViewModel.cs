/*
 * Gives a dispense section sample content from two sources. Plain values come from the
 * constructor. Four read-only texts are rebuilt on every read from resources, an enum helper and a
 * converter. DisDurStatus passes fixed counts to a private formatter, DisDispenseState localizes
 * the Active status, and DisPrescriptionType localizes a fixed code through the converter.
 */
using System;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF.Helpers;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Module.Prescription.Converter;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.Views.RxListProvinceControls.Provinces.Design
{
	public class DisPrescriptionSectionDesignViewModel : BaseViewModel
	{
		public bool DisPrescriptionSectionVisibility { get; set; }
		public string RxDisNumber { get; set; }
		public string PreviousRxDisNumber { get; set; }
		public bool IsDisPreviousNumberVisible { get; set; }
		public bool IsDisActivated { get; set; }
		public bool IsNotDisRx { get; set; }
		public float? PrescribedQty { get; set; }
		public string Sig { get; set; }
		public DateTime? PickupDate { get; set; }
		public DateTime? WrittenDate { get; set; }
		public DelegateCommand ShowNotesCommand { get; set; }

		public string DisDurStatus
		{
			// The counts 2 and 1 give "2", the issues text, a slash, then "1" and the managed
			// text.
			get { return FormatDisIssueStatus(2, 1); }
		}

		private static string FormatDisIssueStatus(int disNoIssue, int disNoIssueManaged)
		{
			// Only zero selects the bare no-issue text. Any other value, negative included, is
			// formatted with both counts.
			if (disNoIssue != 0)
			{
				return string.Format("{0} {1}/ {2} {3}"
					, disNoIssue, Prescription.Resources.Global.DisDurIssues
					, disNoIssueManaged, Prescription.Resources.Global.DisIssueManaged);
			}
			return Prescription.Resources.Global.DisDurNoIssue;
		}

		public string DisDispenseState
		{
			get { return EnumHelper<DisPrescriptionActionStatus>.GetLocalizedText(DisPrescriptionActionStatus.Active, null); }
		}

		public string DisAuthority
		{
			get { return string.Format("{0} - {1}", ViewModel.Resources.ServiceTreeItemViewModel.DisAuthorityDorvafen, ViewModel.Resources.ServiceTreeItemViewModel.LocationAssigned_Text); }
		}
		public float? RemainingQty { get; private set; }

		public string DisPrescriptionType
		{
			get { return PrescriptionTypeConverter.GetLocalizeText("PIN"); }
		}
		public bool IsSelected { get; set; }

		/// <summary>
		/// IsNotDisRx is never set and stays false. RemainingQty has a private setter, so this
		/// constructor is its only source.
		/// </summary>
		public DisPrescriptionSectionDesignViewModel()
		{
			DisPrescriptionSectionVisibility = true;
			IsDisPreviousNumberVisible = true;
			IsDisActivated = true;
			RxDisNumber = "17";
			PreviousRxDisNumber = "12";
			PrescribedQty = 5;
			Sig = "PRENEZ 1 COMPRIME 2 FOIS PAR JOUR AUX 12 HEURES";
			PickupDate = DateTime.Now;
			WrittenDate = DateTime.Now;
			RemainingQty = 3;
		}
	}
}
