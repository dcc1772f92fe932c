using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Display row for one indication of a DIS prescription; province views override how the code
    /// and the text show.
    /// </summary>
    public class DisPrescriptionIndicationViewModel : IDisPrescriptionIndicationViewModel
    {
        #region Fields

        protected readonly PrescriptionIndicationDataContract _dataContract;

        #endregion

        #region Constructor

        public DisPrescriptionIndicationViewModel(PrescriptionIndicationDataContract dataContract)
        {
            _dataContract = dataContract;
        }

        #endregion

        #region IDisPrescriptionIndicationViewModel

        /// <summary>
        /// Diagnosis, symptom and other keep their value; the fourth value follows it.
        /// </summary>
        public virtual IndicationTypeOption Type
        {
            get { return (IndicationTypeOption)(int)_dataContract.IndicationType; }
        }

        public virtual string Code
        {
            get { return _dataContract.IndicationValueCode; }
        }

        public virtual string Description
        {
            get { return _dataContract.IndicationFreeDescription; }
        }

        public virtual string OriginalText
        {
            get { return _dataContract.IndicationDescription; }
        }

        public virtual string Priority
        {
            get { return _dataContract.IndicationPriority; }
        }

        #endregion
    }
}
