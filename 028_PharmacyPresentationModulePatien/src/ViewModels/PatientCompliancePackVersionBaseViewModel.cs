/*
 * Shared base for compliance pack version rows. The constructor keeps the pack, copies its name,
 * and stores the prescription count along with a singular or plural count label. It also holds
 * tree UI flags (visibility, expansion and whether the row has children), which are only stored
 * and announced here. Subclasses decide IsParent.
 */
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public abstract class PatientCompliancePackVersionBaseViewModel : ContainerViewModel
    {
        #region Constructor

        protected PatientCompliancePackVersionBaseViewModel(string viewModelName, PatientCompliancePackDataContract patientCompliancePack, int rxCount)
            : base(viewModelName)
        {
            PatientCompliancePack = patientCompliancePack;

            // The pack is dereferenced here, so it must be non-null.
            CompliancePackName = patientCompliancePack.CompliancePackName;

            RxCount            = rxCount;
            // Only a count above 1 selects the plural template, so 0 and 1 both use the singular
            // one. A count of 3 is formatted with the plural template, with the count passed as
            // the only format argument.
            RxCountDisplayText = string.Format(rxCount > 1 ? Resources.PatientCompliancePackVersionBaseViewModel.Prescriptions : Resources.PatientCompliancePackVersionBaseViewModel.Prescription, rxCount);
        }

        #endregion Constructor

        #region Public Properties

        public PatientCompliancePackDataContract PatientCompliancePack { get; private set; }

        private string _compliancePackName;

        public string CompliancePackName
        {
            get { return _compliancePackName; }
            set
            {
                _compliancePackName = value;
                RaisePropertyChanged(() => CompliancePackName);
            }
        }

        private int _rxCount;

        public int RxCount
        {
            get { return _rxCount; }
            // The label is built only in the constructor, so assigning a new RxCount here leaves
            // RxCountDisplayText unchanged.
            set
            {
                _rxCount = value;
                RaisePropertyChanged(() => RxCount);
            }
        }

        private string _rxCountDisplayText;

        public string RxCountDisplayText
        {
            get { return _rxCountDisplayText; }
            set
            {
                _rxCountDisplayText = value;
                RaisePropertyChanged(() => RxCountDisplayText);
            }
        }

        public abstract bool IsParent { get; }

        private bool _isVisible;

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                RaisePropertyChanged(() => IsVisible);
            }
        }

        private bool _isExpanded;

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                RaisePropertyChanged(() => IsExpanded);
            }
        }

        private bool _hasChildren;

        public bool HasChildren
        {
            get { return _hasChildren; }
            set { _hasChildren = value;
                RaisePropertyChanged(() => HasChildren);
            }
        }

        #endregion Public Properties
    }
}
