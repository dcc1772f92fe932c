using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.CompliancePack
{
    /// <summary>
    /// Layout of a compliance pack: column headers and one row per prescription.
    /// </summary>
    [DataContract]
    public class CompliancePackLayoutDataContract
    {
        [DataMember]
        public List<String> Headers { get; set; }

        [DataMember]
        public List<CompliancePackLayoutRxDataContract> RxList { get; set; }
    }

    /// <summary>
    /// Dose for one layout cell, with its display text, numeric amount and a warning flag.
    /// </summary>
    [DataContract]
    public class CompliancePackLayoutPosologyDataContract
    {
        [DataMember]
        public String DisplayText { get; set; }

        [DataMember]
        public Double Value { get; set; }
        
        [DataMember]
        public Boolean IsWarning { get; set; }
    }

    [DataContract]
    public class CompliancePackLayoutRxDataContract
    {
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        [DataMember]
        public String RxNumber { get; set; }

        [DataMember]
        public String Product { get; set; }

        [DataMember]
        public String Sig { get; set; }

        [DataMember]
        public String Indication { get; set; }

        /// <summary>
        /// Doses for this prescription, one per layout column.
        /// </summary>
        [DataMember]
        public List<CompliancePackLayoutPosologyDataContract> Posologies { get; set; }

        [DataMember]
        public Boolean Deferred { get; set; }

        [DataMember]
        public DateTime? RxExpiryDate { get; set; }

        [DataMember]
        public DateTime? HoaCalendarEndDate { get; set; }

        /// <summary>
        /// The effective end date of the prescription. If prescription is being deleted and this property is assigned
        /// the value of the DeleteDate all content related to doses after this date will not be shown in the compliance pack.
        /// </summary>
        [DataMember]
        public DateTime? StopDate { get; set; }

        /// <summary>
        /// Represents if the prescription is renewable or not.
        /// </summary>
        [DataMember]
        public RenewableState RenewableState { get; set; }
    }
}
