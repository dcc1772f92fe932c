namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using

    using Pharmacy.DataContract.Patient;
    using Pharmacy.Presentation;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Search;
    using Microsoft.Practices.Prism.ViewModel;

    #endregion using

    /// <summary>
    /// Defines the interface for the view model capable of searching for a special consideration.
    /// </summary>
    public interface ISpecialConsiderationSearchViewModel : IAutoCompleteSearchViewModel<SpecialConsiderationDataContract>
    {
        #region Properties

        /// <summary>
        /// Gets or sets the current insurance.
        /// </summary>
        /// <value>
        /// The current insurance plan.
        /// </value>
        InsuranceDataContract CurrentInsurance { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Processes the result of the third party special considerations search providers.
        /// </summary>
        /// <param name="result">The result of the third party special considerations search providers results.</param>
        void SearchCallback(AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract> result);

        #endregion Methods
    }
}
