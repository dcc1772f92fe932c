using Infrastructure.DataContract;
using System;

namespace Pharmacy.Presentation.Module.Scan.Controllers.Params
{
    /// <summary>
    /// Echo of the ids sent in DeleteFileAssociationParam; it holds no service status.
    /// </summary>
    public class DeleteFileAssociationResult
    {
        /// <summary>Fget the Image Unique Id.</summary> 
        public Guid ImageUniqueId { get; set; }

        /// <summary>Patient Id.</summary> 
        public Guid PatientId { get; set; }

        /// <summary>Prescription Id.</summary> 
        public Guid PrescriptionId { get; set; }
        /// <summary>Prescription Service Id.</summary> 
        public Guid PrescriptionServiceId { get; set; }

        /// <summary>
        /// Copied from the param field of the same name.
        /// </summary>
        public Guid ProfessionalServiceUniqueId { get; set; }
    }
}
