/*
 * Input for the events history of a patient update: Before and After patient snapshots. Alongside
 * them come arrays of establishments, creatinine clearance formulas, list items, professional
 * types, personal relationships, printing preferences, cards and configurations.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Printing;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.EventsHistory
{
    [DataContract]
    public class BuildEventsHistoryUpdatePatientDataContract
    {
        [DataMember]
        public PatientDataContract Before { get; set; }
        [DataMember]
        public PatientDataContract After { get; set; }
        [DataMember]
        public EstablishmentDataContract[] Establishments { get; set; }
        [DataMember]
        public CreatinineClearanceFormulaDataContract[] CreatinineClearanceFormulas { get; set; }
        [DataMember]
        public ListItemDataContract[] ListItems { get; set; }
        [DataMember]
        public ProfessionalTypeDataContract[] ProfessionalTypes { get; set; }
        /// <summary>
        /// Unlike its siblings, this name is singular. DataMember takes the property name as the
        /// serialized name by default, so renaming the property changes the serialized name too.
        /// </summary>
        [DataMember]
        public PersonalRelationshipDataContract[] PersonalRelationship { get; set; }
        [DataMember]
        public PrintingPreferenceDataContract[] PrintingPreferences { get; set; }
        [DataMember]
        public CardDataContract[] Cards  { get; set; }
        [DataMember]
        public ConfigurationDataContract[] Configurations { get; set; }
    }
}
