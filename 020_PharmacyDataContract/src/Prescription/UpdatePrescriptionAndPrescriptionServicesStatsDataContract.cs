using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Represents the data to update the specified prescription and all prescription dependencies with their stats
    /// </summary>
    [DataContract]
    public class UpdatePrescriptionAndPrescriptionServicesStatsDataContract : DataContractBase
    {       
        /// <summary>
        /// The prescription to rx id of the assigned of the prescription to enter stats recalculation for
        /// </summary>
        [DataMember]
        public long PrescriptionRxId { get; set; }

        /// <summary>
        /// The prescription id of the prescription to enter stats recalculation for
        /// </summary>
        [DataMember]
        public long PrescriptionId { get; set; }
    }
}
