/*
 * Holds the patient and professional service IDs used to load a professional service.
 */
using System;

namespace Pharmacy.Presentation.Workflow
{
    public class ProfessionalServiceLoadingParameters
    {
        public Guid PatientUniqueId { get; set; }               
        public Guid ProfessionalServiceUniqueId { get; set; }                
    }
}
