namespace Pharmacy.DataContract.EventsHistory
{
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Printing;
    using Pharmacy.DataContract.Patient;

    /// <summary>
    /// Defines the <see cref="BuildEventsHistoryExtractPatientDataContract" />.
    /// </summary>
    [DataContract]
    public class BuildEventsHistoryExtractPatientDataContract
    {
        /// <summary>
        /// Gets or sets the Patient.
        /// </summary>
        [DataMember]
        public PatientDataContract Patient { get; set; }

        /// <summary>
        /// Gets the related Establishments.
        /// </summary>
        [DataMember]
        public EstablishmentDataContract[] Establishments { get; set; }

        /// <summary>
        /// Gets and sets the creatinine clearance formula for the patient extract refer to the unique id stored in the patient assessment section.
        /// </summary>
        [DataMember]
        public CreatinineClearanceFormulaDataContract[] CreatinineClearanceFormulas { get; set; }

        /// <summary>
        /// Gets and sets the related list item duplication.
        /// </summary>
        [DataMember]
        public ListItemDataContract[] ListItems { get; set; }

        /// <summary>
        /// Gets and sets the professional types.
        /// </summary>
        [DataMember]
        public ProfessionalTypeDataContract[] ProfessionalTypes { get; set; }

        /// <summary>
        /// Gets and sets the personal relationship of the patient.
        /// </summary>
        [DataMember]
        public PersonalRelationshipDataContract[] PersonalRelationship { get; set; }

        /// <summary>
        /// Gets and sets the related printing preference for the patient.
        /// </summary>
        [DataMember]
        public PrintingPreferenceDataContract[] PrintingPreferences { get; set; }

        /// <summary>
        /// Gets or sets the Cards for the extracted patient.
        /// </summary>
        [DataMember]
        public CardDataContract[] Cards { get; set; }

        /// <summary>
        /// Gets or sets the configuration parameters for the pharmacy at the time of the extract.
        /// </summary>
        [DataMember]
        public ConfigurationDataContract[] Configurations { get; set; }
    }
}
