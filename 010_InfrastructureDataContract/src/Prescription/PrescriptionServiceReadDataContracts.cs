using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;

namespace Infrastructure.DataContract.Prescription
{
    /// <summary>
    /// Reads a prescription service, with the transfer it comes from when there is one.
    /// </summary>
    [DataContract]
    public class ReadPrescriptionServiceDataContract
    {
        public ReadPrescriptionServiceDataContract()
        {
        }

        public ReadPrescriptionServiceDataContract(Guid prescriptionServiceUniqueId, Guid? transferServiceUniqueId, Guid? transferInUniqueId, bool forceReloadTransfers)
        {
            PrescriptionServiceUniqueId = prescriptionServiceUniqueId;
            TransferServiceUniqueId = transferServiceUniqueId;
            TransferInUniqueId = transferInUniqueId;
            ForceReloadTransfers = forceReloadTransfers;
        }

        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        [DataMember]
        public Guid? TransferServiceUniqueId { get; set; }

        [DataMember]
        public Guid? TransferInUniqueId { get; set; }

        /// <summary>
        /// True to read the transfers again rather than from the cache.
        /// </summary>
        [DataMember]
        public bool ForceReloadTransfers { get; set; }
    }

    /// <summary>
    /// Searches the outputs (dispenser and compliance pack outputs) by keywords and statuses.
    /// </summary>
    [DataContract]
    public class OutputSearchCriteriaDataContract : SearchCriteriaDataContract
    {
        /// <summary>
        /// Null or empty searches every status.
        /// </summary>
        [DataMember]
        public OutputStatus[] OutputStatuses { get; set; }
    }

    /// <summary>
    /// An output found by an output search.
    /// </summary>
    [DataContract]
    public class SearchResultOutputDataContract : DataContractBase
    {
        [DataMember]
        public string PatientLastName { get; set; }

        [DataMember]
        public string PatientFirstName { get; set; }

        [DataMember]
        public System.DateTime? BirthDate { get; set; }

        /// <summary>
        /// The birth date as the search results show it (short date), empty when unknown.
        /// </summary>
        public string BirthDateDisplay
        {
            get { return BirthDate.HasValue ? BirthDate.Value.ToShortDateString() : string.Empty; }
        }
    }

    /// <summary>
    /// Reads the prescriptions of a specific product.
    /// </summary>
    [DataContract]
    public class ReadSpecificProductPrescriptionsDataContract
    {
    }

    /// <summary>
    /// A prescription of a specific product.
    /// </summary>
    [DataContract]
    public class SpecificProductPrescriptionDataContract : DataContractBase
    {
    }

    /// <summary>
    /// The dispensing statistics of a pack.
    /// </summary>
    [DataContract]
    public class PackStatisticsDataContract
    {
    }
}
