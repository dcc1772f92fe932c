/*
 * Formats a DIS managed-issue record as display text: original text, creation date and a provider
 * line, each empty when the record or the needed part is null. Getters recompute on every read.
 * OnLanguageChanged raises all three after the base call so the date and the localized
 * professional type refresh.
 */
using System.Globalization;
using System.Linq.Expressions;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Helper;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class DisPrescriptionMitigatedIssueViewModel : BaseViewModel, IDisPrescriptionMitigatedIssueViewModel
    {
        private readonly DisManagedIssue _dataContract;

        public DisPrescriptionMitigatedIssueViewModel(DisManagedIssue dataContract)
        {
            _dataContract = dataContract;
        }

        public string OriginalText
        {
            get { return (_dataContract == null) ? string.Empty : _dataContract.OriginalText; }
        }

        public string Date
        {
            get { return (_dataContract == null || _dataContract.Creation == null) ? string.Empty : _dataContract.Creation.Value.ToShortDateString(); }
        }

        public string Provider
        {
            get
            {
                // The professional type is localized separately, so a provider without one still
                // prints, as "First Last (License) " with a trailing space where the type would
                // go.
                var localized = _dataContract != null && _dataContract.Provider != null && _dataContract.Provider.ProfessionalType != null ? EnumHelper.GetLocalizedText(_dataContract.Provider.ProfessionalType.StandardProfessionalType) : string.Empty;
                return (_dataContract == null || _dataContract.Provider == null) ? string.Empty :
                    string.Format("{0} {1} ({2}) {3}", _dataContract.Provider.FirstName, _dataContract.Provider.LastName, _dataContract.Provider.License, localized);
            }
        }
        
        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);
            RaisePropertyChanged(() => OriginalText);
            RaisePropertyChanged(() => Date);
            RaisePropertyChanged(() => Provider);
        }
    }
}
