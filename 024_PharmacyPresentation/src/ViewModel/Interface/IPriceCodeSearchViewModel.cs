namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Search;
    using System.Collections.Generic;
    using Microsoft.Practices.Prism.ViewModel; 
    #endregion

    /// <summary>
    /// Defines the view model capable of finding a  pricing policy.
    /// </summary>
    public interface IPriceCodeSearchViewModel : IAutoCompleteSearchViewModel<PricingPolicyDataContract>, IBaseSearchViewModel<PricingPolicyDataContract>
    {
        /// <summary>
        /// Gets or sets the error type.
        /// </summary>
        /// <value>
        /// The error type.
        /// </value>
        PricingErrorType ErrorType { get; set; }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        string ErrorMessage { get; }

        /// <summary>
        /// Gets or sets the do result filter.
        /// </summary>
        /// <value>
        /// The do result filter.
        /// </value>
        System.Action<List<SearchProviderResultDataContract<PricingPolicyDataContract>>> DoSearchResultFilter { set; }

        /// <summary>
        /// Gets or sets a value indicating whether [allow customized pricing policy]. If true, then pricing policy changes will be allowed, otherwise all pricing policy values will be reset to the service values.
        /// </summary>
        /// <value>
        /// The boolean value indicating whether [allow customized pricing policy].
        /// </value>
        bool AllowCustomizedPricingPolicy { get; set; }

        /// <summary>
        /// Process the result of the search providers results.
        /// </summary>
        /// <param name="result">The result of the search providers results.</param>
        void SearchCallback(AggregateSearchResultDataContract<PricingPolicyDataContract> result);
    }
}
