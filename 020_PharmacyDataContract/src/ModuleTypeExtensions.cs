namespace Pharmacy.DataContract
{
    /// <summary>
    /// Extensions of the module type
    /// </summary>
    public static class ModuleTypeExtensions
    {
        /// <summary>
        /// Indicates if the note workflow is supported for the module
        /// </summary>
        public static bool IsNoteWorkflowSupported(this ModuleType moduleType)
        {
            // Patient, Prescription and PatientProfessionalService return true. Every other module
            // type returns false.
            switch (moduleType)
            {
                case ModuleType.Patient:
                case ModuleType.Prescription:
                    return true;
            }
            // Reached only for module types that are not Patient or Prescription, so the result is
            // true only for PatientProfessionalService.
            return moduleType == ModuleType.PatientProfessionalService;
        }
    }
}
