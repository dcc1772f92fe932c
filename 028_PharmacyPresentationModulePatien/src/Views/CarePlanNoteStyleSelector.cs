/*
 * Picks styles for a care plan note list, so individual notes and grouping items look different.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	public class CarePlanNoteStyleSelector
		: StyleSelector
	{
		public Style CarePlanNoteGroupItemStyle { get; set; }
		public Style CarePlanNoteItemStyle { get; set; }

		public override Style SelectStyle(
			object item,
			DependencyObject container)
		{
			if (item is PatientCarePlanNoteItemViewModel)
			{
				return CarePlanNoteItemStyle;
			}

			// Anything that is not a note item gets the group style, null included.
			return CarePlanNoteGroupItemStyle;
		}
	}
}
