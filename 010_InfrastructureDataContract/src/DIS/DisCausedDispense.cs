/*
 * Serializable contracts for the records a DIS issue can point to: a dispense, an observation and
 * a prescription. Each carries its own identifier, type and status strings plus a Masked text
 * field. Dispenses and prescriptions embed a DisMedication, and a dispense also embeds a
 * DisServiceLocation as its facility. Only the observation type offers a copy method, which
 * DisIssueManagementDataContract uses when it clones its Observation.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.DIS
{
    #region Namespaces

    #endregion

    /// <summary>
    /// Dispense record referenced from DisIssueManagementDataContract.Dispenses; it has no copy
    /// method, so the issue's Clone shares these objects between source and copy.
    /// </summary>
    [DataContract]
    public class DisCausedDispense
    {
        #region Properties

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string DispenseId { get; set; }

        [DataMember]
        public string DispenseIdType { get; set; }

        [DataMember]
        public DateTime? DispensedDate { get; set; }

        [DataMember]
        public DisServiceLocation Facility { get; set; }

        [DataMember]
        public DisMedication Medication { get; set; }

        [DataMember]
        public string Masked { get; set; }

        #endregion
    }

    /// <summary>
    /// Observation record used both for an issue's single Observation and for its Measurables
    /// array.
    /// </summary>
    [DataContract]
    public class DisCausedObservations
    {
        #region Properties

        [DataMember]
        public string ObservationId { get; set; }

        [DataMember]
        public string ObservationIdtype { get; set; }

        [DataMember]
        public CodesetDataContract Type { get; set; }

        [DataMember]
        public CodesetDataContract Value { get; set; }

        [DataMember]
        public string ValueType { get; set; }

        [DataMember]
        public string Masked { get; set; }

        #endregion

        /// <summary>
        /// Returns a new instance. Strings are assigned directly. Type and Value are each cloned
        /// through their own Clone and cast back, and a null one stays null, so changing the copy's
        /// codesets leaves the source's untouched.
        /// </summary>
        public object Clone()
        {
            return new DisCausedObservations()
            {
                ObservationId = this.ObservationId,
                ObservationIdtype = this.ObservationIdtype,
                Type = this.Type != null ? (CodesetDataContract)this.Type.Clone() : null,
                Value = this.Value != null ? (CodesetDataContract)this.Value.Clone() : null,
                ValueType = this.ValueType,
                Masked = this.Masked
            };
        }
    }

    /// <summary>
    /// Prescription record referenced from DisIssueManagementDataContract.Prescriptions; like the
    /// dispense, it is shared rather than copied when an issue is cloned.
    /// </summary>
    [DataContract]
    public class DisCausedPrescription
    {
        #region Properties

        [DataMember]
        public string PrescriptionId { get; set; }

        [DataMember]
        public string PrescriptionType { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string Oid { get; set; }

        [DataMember]
        public DateTime? Date { get; set; }

        [DataMember]
        public DateTime? DateRange { get; set; }

        [DataMember]
        public string Quantity { get; set; }

        [DataMember]
        public string QuantityUnit { get; set; }

        [DataMember]
        public DisMedication Medication { get; set; }

        [DataMember]
        public string Masked { get; set; }

        #endregion
    }
}
