/*
 * Input to ManageFileController.DeleteFileAssociation. Only FileAssociationDataContract goes to
 * the service; the ids are copied unchanged into DeleteFileAssociationResult, with UniqueId
 * becoming ImageUniqueId.
 */
using Pharmacy.DataContract.File;
using System;

namespace Pharmacy.Presentation.Module.Scan.Controllers.Params
{
    public class DeleteFileAssociationParam
    {
        /// <summary>File Association Data Contract.</summary> 
        public FileAssociationDataContract FileAssociationDataContract { get; set; }

        /// <summary>Patient Id.</summary> 
        public Guid PatientId { get; set; }

        /// <summary>Prescription Id.</summary> 
        public Guid PrescriptionId { get; set; }

        /// <summary>Prescription Service Id.</summary> 
        public Guid PrescriptionServiceId { get; set; }

        public Guid UniqueId { get; set; }

        public Guid ProfessionalServiceUniqueId { get; set; }
    }
}
