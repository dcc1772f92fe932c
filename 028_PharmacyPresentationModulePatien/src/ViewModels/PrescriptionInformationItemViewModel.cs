/*
 * Wraps one prescription service record for display as read-only text in the merge prescriptions
 * lists. Each property returns an empty string when the record is null, and otherwise formats a
 * single field of it.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
	using Infrastructure.DataContract.Formatter;
	using Pharmacy.DataContract.Prescription;

	public class PrescriptionInformationItemViewModel
	{
		#region Fields

		private readonly Pharmacy.DataContract.Prescription.PrescriptionServiceDataContract _prescriptionService;

		#endregion
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public PrescriptionInformationItemViewModel(Pharmacy.DataContract.Prescription.PrescriptionServiceDataContract prescriptionService)
		{
			_prescriptionService = prescriptionService;
		}

		#region Public Methods & Properties

		public string RxNumber { 
			get {
				// The number is formatted by To8DigitsString and prefixed with "Rx ".
				return _prescriptionService == null ? string.Empty : string.Format("Rx {0}", _prescriptionService.PrescriptionSpecific.RxNumber.To8DigitsString());
			} 
		}

		public string ProductName { 
			get {
				return _prescriptionService == null ? string.Empty : _prescriptionService.Common.ProductName;
			} 
		}

		public string ServiceDate
		{
			get
			{
				// The date is also empty when ServiceDate has no value; otherwise it is localized
				// with the current UI culture.
				return _prescriptionService == null || !_prescriptionService.PrescriptionServiceSpecific.ServiceDate.HasValue ? string.Empty : _prescriptionService.PrescriptionServiceSpecific.ServiceDate.Value.GetLocalizedDate(System.Globalization.CultureInfo.CurrentUICulture, null);
			}
		}
		#endregion		
	}
}
