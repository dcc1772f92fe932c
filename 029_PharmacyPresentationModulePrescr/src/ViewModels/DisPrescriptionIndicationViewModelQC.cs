/*
 * Indication view variant that shows "-" for missing values and strips the code prefix from the
 * description.
 */
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
	public class DisPrescriptionIndicationViewModelQC: DisPrescriptionIndicationViewModel
	{
		public DisPrescriptionIndicationViewModelQC(PrescriptionIndicationDataContract dataContract): base(dataContract)
		{
		}

		public override string Code {
			get {
				if (!string.IsNullOrEmpty(_dataContract.IndicationValueCode)) 
          return _dataContract.IndicationValueCode; 

				return "-";
			}
		}

		public override string OriginalText {
			get {
				// Removes every "Code - " occurrence, so code A12 with description "A12 - Fever"
				// gives "Fever".
				if (!string.IsNullOrEmpty(_dataContract.IndicationDescription))
				return _dataContract.IndicationDescription.Replace(string.Format("{0} - ",Code), string.Empty);

				return "-";
			}
		}
	}
}
