/*
 * Carries settings for attaching scanned images as settable properties with no logic of their own.
 */
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using System;

namespace Pharmacy.Presentation.Model
{
    public class AttachScannedImagesAdditionalData
    {
        public FileAssociationTableReference FileAssociationTableReference { get; set; }

        /// <summary>
        /// Nullable, unlike the primary reference, so this one may be left unset.
        /// </summary>
        public FileAssociationTableReference? SecondaryFileAssociationTableReference { get; set; }

        public bool IsOnlyOneImageAllowed { get; set; }

        public Guid? PatientUniqueId { get; set; }

    }
}
