namespace Pharmacy.DataContract.EventsHistory
{
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.CDM;
    using Pharmacy.DataContract.ProfessionalService;

    /// <summary>
    /// Defines the <see cref="BuildEventsHistoryExtractProfessionalServiceDataContract" />.
    /// </summary>
    [DataContract]
    public class BuildEventsHistoryExtractProfessionalServiceDataContract
    {
        /// <summary>
        /// Gets or sets the ProfessionalService.
        /// </summary>
        [DataMember]
        public ProfessionalServiceDataContract ProfessionalService { get; set; }

        /// <summary>
        /// Get and set the health professionals.
        /// </summary>
        [DataMember]
        public HealthProfessionalDataContract[] HealthProfessionals { get; set; }

        /// <summary>
        /// Gets or sets the Insurance cards.
        /// </summary>
        [DataMember]
        public CardDataContract[] InsuranceCards { get; set; }
    }
}
