/*
 * Carries the data for adding a note to a patient's compliance pack: the patient key, an optional
 * dispensing code, a printing preference reference and the note text.
 */
using System;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class CreatePatientCompliancePackNoteDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid? DispensingCode { get; set; }

        /// <summary>
        /// Nullable, so a note request may leave the printing format unset.
        /// </summary>
        [DataMember]
        public CompliancePackPrintingFormat? PrintingFormat { get; set; }

        [DataMember]
        public DataContractBase PrintingPreference { get; set; }

        [DataMember]
        public String Text { get; set; }
    }
}
