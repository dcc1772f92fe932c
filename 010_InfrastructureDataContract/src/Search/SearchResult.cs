using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Search
{
    /// <summary>
    /// The class is used as a Detail in SearchResultDataContract so it can be sent to Core Facade and encapsulated there in a ResultDataContract
    /// </summary>
    public class SearchResult
    {
        /// <summary>
        /// Id of the Element 
        /// </summary>
        public DataContractBase Id { get; set; }


        /// <summary>
        /// Weight
        /// </summary>
        public int Weight { get; set; }

        /// <summary>
        /// Used to store informations talking about the searchArgument
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Indicate in which addInService the research was made 
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Permet d'identifier le contexte d'un objet renvoye
        /// </summary>
        public string ContextualTag { get; set; }

        /// <summary>
        /// Used to build the name of the custom properties
        /// </summary>
        public string CustomName { get; set; }
        /// <summary>
        /// Used to store a value in a custom property
        /// </summary>
        public string CustomValue { get; set; }

        /// <summary>
        /// The AddIn service that Found the element
        /// </summary>
        public SearchProvider[] SearchProviders { get; set; }

        /// <summary>
        /// TenantId de la valeur cherchée
        /// </summary>
        public int? SearchTenantId { get; set; }
    }
}
