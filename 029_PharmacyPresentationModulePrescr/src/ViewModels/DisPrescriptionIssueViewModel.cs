/*
 * Turns a DIS caused-prescription record into four display strings for a detected issue, returning
 * empty text for missing data. Values are computed on each get. OnLanguageChanged calls the base
 * first, then raises all four properties so culture-dependent dates are reformatted.
 */
using System.Globalization;
using System.Linq.Expressions;
using Infrastructure.DataContract.DIS;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class DisPrescriptionIssueViewModel : BaseViewModel,  IDisPrescriptionIssueViewModel
    {
        private readonly DisCausedPrescription _dataContract;

        public DisPrescriptionIssueViewModel(DisCausedPrescription dataContract)
        {
            _dataContract = dataContract;
        }

        public string RxNumber
        {
            get { return (_dataContract == null) ? string.Empty : _dataContract.PrescriptionId; }
        }

        public string Status
        {
            get { return (_dataContract == null) ? string.Empty : _dataContract.Status; }
        }

        public string Period
        {
            // There are three outcomes. No contract or no Date gives empty text. A Date without a
            // DateRange gives an open range "<start> to ". Both give "<start> to <end>".
            // ToShortDateString formats with the current culture.
            get { return (_dataContract == null || _dataContract.Date == null || _dataContract.DateRange == null) ? _dataContract == null || _dataContract.Date == null ? string.Empty : string.Format("{0} to ", _dataContract.Date.Value.ToShortDateString()) : string.Format("{0} to {1}", _dataContract.Date.Value.ToShortDateString(), _dataContract.DateRange.Value.ToShortDateString()); }
        }

        public string Medication
        {
            get { return (_dataContract == null || _dataContract.Medication == null) ? string.Empty : _dataContract.Medication.Name; }
        }
        
        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);
            RaisePropertyChanged(() => RxNumber);
            RaisePropertyChanged(() => Status);
            RaisePropertyChanged(() => Period);
            RaisePropertyChanged(() => Medication);
        }
    }
}
