namespace Infrastructure.DataContract.Interface
{
    /// <summary>
	/// Standard interface used for search coordinator service.
	/// </summary>
	public interface ISearchCriteriaDataContract
    {
        /// <summary>
        /// The string used for searching
        /// </summary>
        string Keywords { set;get;}
        /// <summary>
        /// The maximum number of items that will be returned. Can be use in 
        /// combination with PageNumber to pagination.
        /// </summary>
        int PageSize { set; get; }
        /// <summary>
        /// The current page number. Starting at zero. Can be use in 
        /// combination with the PageSize property to pagination.
        /// </summary>
        int PageNumber { set; get; }
        /// <summary>
        /// Exceptions will generally be a person, however, the exceptions
        /// are also designed to find objects to exclude.
        /// </summary>
        Infrastructure.DataContract.DataContractBase[] Exceptions { set; get; }
        
		/// <summary>
		/// Flag to test multithread issue for the search coordinator 
		/// </summary>
		bool SerialSearchTest { set; get; }
      
       /// <summary>
        /// Flag to separate the weights of the returned object the SP provider
        /// </summary>
        bool SeparateWeightFromSearchProviders { get; set; }
    }

    /// <summary>
    /// Each value is returned as a string for the delay that applies at a given number of typed
    /// characters, from 1 to 5. Callers must parse it themselves.
    /// </summary>
    public interface ISearchCriteriaDataContractOverride
    {
        /// <summary>
        /// The delay between the keypressed on the keyboard by the user and the search request made
        /// </summary>
        string SearchControllerSearchDelay1CharOverride { get; }

        /// <summary>
        /// This is the delay override for two typed characters, in the same string form as the
        /// one-character value.
        /// </summary>
        string SearchControllerSearchDelay2CharOverride { get; }

        string SearchControllerSearchDelay3CharOverride { get; }

        string SearchControllerSearchDelay4CharOverride { get; }

        string SearchControllerSearchDelay5CharOverride { get; }
    }
}
