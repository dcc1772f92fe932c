/*
 * Carries a complete review request: which patient to analyse and whether to include EHR data.
 */
using System;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class CompleteDurRequestParameters : IDurRequestParameters
    {
        public Guid? PatientUniqueId { get; set; }

        public bool WithEhr { get; set; }
    }
}
