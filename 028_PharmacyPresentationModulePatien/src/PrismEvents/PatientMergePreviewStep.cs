/*
 * Lists six patient merge preview steps, numbered zero to five in declaration order by default,
 * and is marked Serializable.
 */
using System;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
    [Serializable]
    public enum PatientMergePreviewStep
    {
        PreviewDemographic,
        PreviewClinicalInformation,
        PreviewInsuranceCoverage,
        PreviewClinicalNotes,
        PreviewPrescriptionsInformation,
        PreviewClinicalServicesInformation
    }
}
