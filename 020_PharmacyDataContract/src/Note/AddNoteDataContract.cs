/*
 * Serializable request to add a note, carrying the source module and module-specific type, a
 * subject, an identifier and an optional source id. It also carries the note detail, a workflow
 * context instance id, and optional prescription service or professional service data.
 */
namespace Pharmacy.DataContract.Note
{
    using Infrastructure.DataContract;
    using Pharmacy.DataContract.Common;
    using Pharmacy.DataContract.Prescription;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class AddNoteDataContract : DataContractBase
    {
        /// <summary>
        /// Backing field, so that the setter can also copy the detail's UniqueId.
        /// </summary>
        private NoteDetailDataContract _noteDetailData;
        [DataMember]
        public ModuleType SourceType { get; set; }
        [DataMember]
        public SubjectDataContract Subject { get; set; }
        [DataMember]
        public String Identifier { get; set; }
        [DataMember]
        public Guid? Source { get; set; }
        [DataMember]
        public ModuleSpecificType ModuleSpecificSourceType { get; set; }
        [DataMember]
        public NoteDetailDataContract NoteDetailData
        {
            get
            {
                return this._noteDetailData;
            }
            // Setting the detail also overwrites this contract's UniqueId with the detail's,
            // keeping the two equal; assigning null throws at value.UniqueId after the field has
            // already been set to null.
            set
            {
                this._noteDetailData = value;
                this.UniqueId = value.UniqueId;
            }
        }
        [DataMember]
        public System.Guid WorkflowDataContextInstanceId { get; set; }

        /// <summary>
        /// Gets or sets the prescription service data.
        /// </summary>
        [DataMember]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }

        /// <summary>
        /// Gets or sets the professional service data.
        /// </summary>
        [DataMember]
        public ProfessionalService.ProfessionalServiceDataContract ProfessionalService { get; set; }
    }
}
