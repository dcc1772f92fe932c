/*
 * Wraps one compliance pack change for a row in a signing list, turning the data contract into
 * display text once, in the constructor: a formatted Rx number, a product label, and, for signed
 * changes only, a localized signature tooltip. Later edits to the data contract are not reflected
 * in these strings. The row's checkbox state is the only interactive part, and every change to it
 * is reported to the owning SignPatientCompliancePackChangesViewModel through
 * RaiseSelectionChanged.
 */
using System;
using Infrastructure.Common.Extension;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientCompliancePackChangeViewModel : Container.ContainerViewModel
    {
        /// <summary>
        /// The parent must be non-null, because the IsChecked setter calls it on every assignment.
        /// </summary>
        public PatientCompliancePackChangeViewModel(PatientCompliancePackChangeDataContract dataContract, SignPatientCompliancePackChangesViewModel parent)
            : base(typeof(PatientCompliancePackChangeViewModel).Name)
        {
            DataContract = dataContract;
            _parent      = parent;

            RxNumber = new RxNumber(dataContract.PrescriptionRxNumber).To8DigitsString();
            // The three parts are joined with single spaces, so a name "Drug", strength "10 mg"
            // and form "Tablet" give "Drug 10 mg Tablet". A null part interpolates as empty and
            // leaves a doubled space.
            Product  = $"{dataContract.PrescriptionProductName} {dataContract.PrescriptionMedicationStrength} {dataContract.PrescriptionMedicationForm}";

            // Unsigned changes skip this block, so SignatureToolTip stays null.
            if (dataContract.SignatureDate.HasValue)
            {
                // The resource template receives the signer's full name, then the localized date,
                // then the localized time. Both are taken from the signature date after converting
                // it to local time, using the active culture.
                SignatureToolTip = string.Format(Resources.PatientCompliancePackChangeViewModel.SignatureToolTip,
                                                 dataContract.SignatureUserFullName,
                                                 Infrastructure.DataContract.Formatter.DateTimeFormatter.GetLocalizedDate(dataContract.SignatureDate.Value.ToLocalTime(), Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local),
                                                 dataContract.SignatureDate.Value.ToLocalTime().GetLocalizedTime(Infrastructure.Common.Helpers.LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local));
            }
        }

        #region Properties

        public PatientCompliancePackChangeDataContract DataContract { get; private set; }

        private SignPatientCompliancePackChangesViewModel _parent;

        private bool _isChecked;

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
                // The parent is notified after this row's own change notification, and it is
                // notified even when the value did not change.
                _parent.RaiseSelectionChanged();
            }
        }

        private string _rxNumber;

        public string RxNumber
        {
            get { return _rxNumber; }
            set
            {
                _rxNumber = value;
                RaisePropertyChanged(() => RxNumber);
            }
        }

        private string _product;

        public string Product
        {
            get { return _product; }
            set
            {
                _product = value;
                RaisePropertyChanged(() => Product);
            }
        }

        private string _signatureToolTip;

        public string SignatureToolTip
        {
            get { return _signatureToolTip; }
            set
            {
                _signatureToolTip = value;
                RaisePropertyChanged(() => SignatureToolTip);
            }
        }
        #endregion Properties
    }
}
