namespace Pharmacy.DataContract.EventsHistory
{
    using System;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.EventsHistory.Enum;
    using Pharmacy.DataContract.Note;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.ProfessionalService;

    /// <summary>
    /// Defines the <see cref="BuildEventsHistoryNoteDataContract" />.
    /// </summary>
    [DataContract]
    public class BuildEventsHistoryNoteDataContract
    {
        /// <summary>
        /// Gets or sets the Note Before.
        /// </summary>
        [DataMember]
        public NoteDataContract Before { get; set; }

        /// <summary>
        /// Gets or sets the Note After.
        /// </summary>
        [DataMember]
        public NoteDataContract After { get; set; }

        /// <summary>
        /// Gets or sets the PatientUniqueId.
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the PrescriptionUniqueId.
        /// </summary>
        [DataMember]
        public Guid? PrescriptionUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the RxNumber.
        /// </summary>
        [DataMember]
        public RxNumber RxNumber { get; set; }

        /// <summary>
        /// Gets or sets the TxNumber.
        /// </summary>
        [DataMember]
        public TxNumber TxNumber { get; set; }

        /// <summary>
        /// Gets or sets the ProfessionalService.
        /// </summary>
        [DataMember]
        public ProfessionalServiceDataContract ProfessionalService { get; set; }

        /// <summary>
        /// Gets or sets the ReferenceType.
        /// </summary>
        [DataMember]
        public ReferenceType ReferenceType { get; set; }

        /// <summary>
        /// Gets or sets the EeventType.
        /// </summary>
        [DataMember]
        public EventType EventType { get; set; }
    }
}
