namespace Pharmacy.DataContract.EventsHistory
{
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.CDM;
    using Pharmacy.DataContract.Prescription;

    /// <summary>
    /// Defines the <see cref="BuildEventsHistoryExtractPrescriptionDataContract" />.
    /// </summary>
    [DataContract]
    public class BuildEventsHistoryExtractPrescriptionDataContract
    {
        /// <summary>
        /// Get and set the prescription service data contract.
        /// </summary>
        [DataMember]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }

        /// <summary>
        /// Get an set the list items.
        /// </summary>
        [DataMember]
        public ListItemDataContract[] ListItems { get; set; }

        /// <summary>
        /// Get and set the health professionals.
        /// </summary>
        [DataMember]
        public HealthProfessionalDataContract[] HealthProfessionals { get; set; }

        /// <summary>
        /// Get and Set the products.
        /// </summary>
        [DataMember]
        public ProductDataContract[] Products { get; set; }

        /// <summary>
        /// Get and set the packs.
        /// </summary>
        [DataMember]
        public PackDataContract[] Packs { get; set; }

        /// <summary>
        /// Gets or sets the Administration Routes.
        /// </summary>
        [DataMember]
        public AdministrationRouteDataContract[] AdministrationRoutes { get; set; }

        /// <summary>
        /// Gets or sets the Establishments.
        /// </summary>
        [DataMember]
        public EstablishmentDataContract[] Establishments { get; set; }

        /// <summary>
        /// Gets or sets the Compounding Types.
        /// </summary>
        [DataMember]
        public CompoundingTypeDataContract[] CompoundingTypes { get; set; }

        /// <summary>
        /// Gets or sets the Compounding Details.
        /// </summary>
        [DataMember]
        public CompoundingDetailDataContract[] CompoundingDetails { get; set; }

        /// <summary>
        /// Gets or sets the Recipes.
        /// </summary>
        [DataMember]
        public CompoundRecipeDataContract[] Recipes { get; set; }

        /// <summary>
        /// Gets or sets the Insurance cards.
        /// </summary>
        [DataMember]
        public CardDataContract[] InsuranceCards { get; set; }
    }
}
