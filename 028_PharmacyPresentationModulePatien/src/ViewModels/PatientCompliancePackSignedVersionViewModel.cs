/*
 * Represents one signed version of a compliance pack in a version tree, with its prescription
 * count taken from the version itself. A null Parent marks a top-level item, which is what
 * IsParent reports. Otherwise Parent is the item this one sits under. The signature date and
 * "signed by" texts are built once in the constructor. IsCompliancePackNowEmpty decides emptiness
 * from the item's own count when it is top-level, and from its parent's count otherwise.
 */
using System;
using System.Globalization;
using Infrastructure.Common.Extension;
using Pharmacy.DataContract.CompliancePack;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientCompliancePackSignedVersionViewModel : PatientCompliancePackVersionBaseViewModel
    {
        #region Constructor

        public PatientCompliancePackSignedVersionViewModel(PatientCompliancePackDataContract              patientCompliancePack,
                                                           PatientCompliancePackVersionDataContract      version,
                                                           PatientCompliancePackVersionBaseViewModel     parent)
            : base(typeof(PatientCompliancePackSignedVersionViewModel).Name, patientCompliancePack, version.RxCount)
        {
            PatientCompliancePackVersion = version;
            Parent                       = parent;

            // The signature date is converted to local time and formatted with a CultureInfo built
            // from the active culture name. The final argument passed to GetLocalizedDateTime is
            // false.
            SignatureDateDisplayText = version.SignatureDate.ToLocalTime().GetLocalizedDateTime(new CultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local, false);
            SignatureUserDisplayText = string.Format(Resources.PatientCompliancePackSignedVersionViewModel.SignedBy, version.SignatureUserFullName);
        }

        #endregion Constructor

        #region Public Properties

        public PatientCompliancePackVersionDataContract PatientCompliancePackVersion { get; private set; }

        public PatientCompliancePackVersionBaseViewModel Parent { get; }

        private string _signatureDateDisplayText;

        public string SignatureDateDisplayText
        {
            get { return _signatureDateDisplayText; }
            set
            {
                _signatureDateDisplayText = value;
                RaisePropertyChanged(() => SignatureDateDisplayText);
            }
        }

        private string _signatureUserDisplayText;

        public string SignatureUserDisplayText
        {
            get { return _signatureUserDisplayText; }
            set
            {
                _signatureUserDisplayText = value;
                RaisePropertyChanged(() => SignatureUserDisplayText);
            }
        }

        private bool _isLastItem;

        /// <summary>
        /// Only stored and announced here; whatever builds the list sets it.
        /// </summary>
        public bool IsLastItem
        {
            get { return _isLastItem; }
            set
            {
                _isLastItem = value;
                RaisePropertyChanged(() => IsLastItem);
            }
        }

        /// <summary>
        /// A top-level item with RxCount 0 gives true. A child whose parent is a signed version
        /// with RxCount 0 gives true. A child under an unsigned version, or under a parent with a
        /// nonzero count, gives false.
        /// </summary>
        public bool IsCompliancePackNowEmpty
        {
            get 
            {
                // handles top-level item
                if (Parent == null)
                    return RxCount == 0;

                // default
                return Parent.RxCount == 0 && Parent is PatientCompliancePackSignedVersionViewModel;
            }
        }

        #endregion Public Properties

        #region Overrides

        public override bool IsParent
        {
            get { return Parent == null; }
        }

        #endregion Overrides
    }
}
