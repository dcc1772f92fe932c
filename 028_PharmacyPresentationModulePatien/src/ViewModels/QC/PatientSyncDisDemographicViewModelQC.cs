/*
 * Variant of the DIS demographic sync view model that hands its DIS data handler factory unchanged
 * to the base constructor and makes DisplayModeVisibilityLocal always read false.
 */
using System;
using Pharmacy.Presentation.DIS;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.QC
{
    public class PatientSyncDisDemographicViewModelQC : PatientSyncDisDemographicViewModel
    {
        public PatientSyncDisDemographicViewModelQC(Func<IDisDataHandler> disDataHandler) : base(disDataHandler)
        {
        }

        public override bool DisplayModeVisibilityLocal
        {
            get
            {
                return false;
            }
        }
    }
}
