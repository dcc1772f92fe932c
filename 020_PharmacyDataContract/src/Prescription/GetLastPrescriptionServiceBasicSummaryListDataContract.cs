/*
 * Serializable parameters naming a patient, an optional prescription filter, an optional active
 * prescription id and several display switches, with Clone giving a copy whose filter is
 * independent of the original's.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetLastPrescriptionServiceBasicSummaryListDataContract : DataContractBase, ICloneable
    {
        #region Members

        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public PrescriptionFilterDataContract PrescriptionFilter { get; set; }

        [DataMember]
        public Guid? ActivePrescriptionIdentifier { get; set; }

        [DataMember]
        public bool ApplyFilter { get; set; }

        [DataMember]
        public bool ShowHistory { get; set; }

        [DataMember]
        public bool DisplayDeleteRx { get; set; }

        [DataMember]
        public bool? IsFirstPage { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Only the members declared in this class are copied; anything from DataContractBase is
        /// left to its own initialisation on the new object.
        /// </summary>
        public object Clone() {
            return new GetLastPrescriptionServiceBasicSummaryListDataContract {
                PatientUniqueId = PatientUniqueId,
                PrescriptionFilter = (object)PrescriptionFilter != null ? (PrescriptionFilterDataContract)PrescriptionFilter.Clone() : null,
                ActivePrescriptionIdentifier = ActivePrescriptionIdentifier,
                ApplyFilter = ApplyFilter,
                ShowHistory = ShowHistory,
                DisplayDeleteRx = DisplayDeleteRx,
                IsFirstPage = IsFirstPage
            };
        }
        #endregion
    }
}
