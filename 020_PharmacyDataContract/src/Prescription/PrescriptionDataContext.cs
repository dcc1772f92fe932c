/*
 * Gathers seven sub-contexts of a prescription, from Detail through RefreshOptions, into one
 * serializable object whose constructor fills every member.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionDataContext : DataContractBase
    {
        /// <summary>
        /// Creating each sub-context here lets code that builds a context with new read any member
        /// without null checks. DataContractSerializer does not run this constructor when it
        /// deserializes, so in that case a member missing from the payload stays null.
        /// </summary>
        public PrescriptionDataContext() 
        {
            Detail = new RxDetailDataContext();
            Other = new RxOtherDetailDataContext();
            Transfer = new RxTransferDataContext();
            DisDetail = new RxDisDetailDataContext();
            ExternalModule = new RxExternalModuleDataContext();
            ExternalCommunicationModule = new RxExternalCommunicationDataContext();
            RefreshOptions = new PrescriptionContextRefreshOptions();
        }

        [DataMember]
        public RxDetailDataContext Detail { get; set; }

        [DataMember]
        public RxOtherDetailDataContext Other { get; set; }

        [DataMember]
        public RxTransferDataContext Transfer { get; set; }

        [DataMember]
        public RxDisDetailDataContext DisDetail { get; set; }

        [DataMember]
        public RxExternalModuleDataContext ExternalModule { get; set; }

        [DataMember]
        public RxExternalCommunicationDataContext ExternalCommunicationModule { get; set; }

        [DataMember]
        public PrescriptionContextRefreshOptions RefreshOptions { get; set; }
    }
}
