/*
 * Unwraps an observation view model for WPF bindings: Convert takes it from a clinical-information
 * view model or accepts one directly, and ConvertBack returns the value unchanged when it
 * implements the observation interface.
 */
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System;

namespace Pharmacy.Presentation.Module.Patient.Converter
{
	public class PatientObservationViewModelConverter : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value is PatientClinicalInformationViewModel clinicalInformationViewModel)
			{
				return clinicalInformationViewModel.Observation;
			}
			// Any other type, including null, yields null.
			return value as PatientDetailObservationViewModel;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value as IPatientDetailObservationViewModel;
		}
	}
}
