/*
 * Inputs for the refill editor, where a null refill id leaves the refill unspecified.
 */
using Pharmacy.DataContract.Patient;
using System;

namespace Pharmacy.Presentation.Model
{
    public class PreAuthorizedRefillEditorAdditionalData
    {
        public PatientDataContract Patient { get; set; }

        public Guid? PreAuthorizedRefillUniqueId { get; set; }

        public bool SyncOnlyMode { get; set; }
    }
}
