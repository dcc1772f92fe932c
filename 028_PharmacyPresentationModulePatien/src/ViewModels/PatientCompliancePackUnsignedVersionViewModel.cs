/*
 * Row for a compliance pack's unsigned state, built from the pack and a count supplied by the
 * caller. It reports itself as a parent in every case, while a signed version does so only when it
 * has no Parent.
 */
using Pharmacy.DataContract.CompliancePack;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientCompliancePackUnsignedVersionViewModel : PatientCompliancePackVersionBaseViewModel
    {
        #region Constructor

        public PatientCompliancePackUnsignedVersionViewModel(PatientCompliancePackDataContract patientCompliancePack, int currentRxCount)
            : base(typeof(PatientCompliancePackUnsignedVersionViewModel).Name, patientCompliancePack, currentRxCount)
        {
        }

        #endregion Constructor

        #region Overrides

        public override bool IsParent
        {
            get { return true; }
        }

        #endregion Overrides
    }
}
