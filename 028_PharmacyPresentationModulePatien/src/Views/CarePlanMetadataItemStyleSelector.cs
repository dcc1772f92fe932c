/*
 * Chooses the style for each care plan metadata item: the patient age item gets its own style.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	public class CarePlanMetadataItemStyleSelector
		: StyleSelector
	{
		public Style PatientAgeItemStyle { get; set; }
		public Style PatientStandardItemStyle { get; set; }

		public override Style SelectStyle(
			object item,
			DependencyObject container)
		{
			if (item is PatientCarePlanMetadataItemPatientAgeViewModel)
			{
				return PatientAgeItemStyle;
			}

			// Every other item falls back to the standard style, including null, because the type
			// test fails on null.
			return PatientStandardItemStyle;
		}
	}
}
