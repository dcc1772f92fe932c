/*
 * Groups three Dis sections, a summary, information and observations, each created by the
 * constructor.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxDisDetailDataContext
    {
        /// <summary>
        /// Creating each section here keeps new instances free of nulls; deserialized instances
        /// hold only what the payload contains.
        /// </summary>
        public RxDisDetailDataContext()
        {
            DisSummary = new RxDisSummary();
            DisInformations = new RxDisInformation();
            Observations = new RxDisObservations();
        }

        [DataMember]
        public RxDisSummary DisSummary { get; set; }

        [DataMember]
        public RxDisInformation DisInformations { get; set; }

        [DataMember]
        public RxDisObservations Observations { get; set; }
    }
}
