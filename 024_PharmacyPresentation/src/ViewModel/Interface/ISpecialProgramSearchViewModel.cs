namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using
    using Infrastructure.DataContract.CDM;
    using Pharmacy.DataContract.Patient;
    using System;
    using System.Collections.Generic;
    using Microsoft.Practices.Prism.ViewModel; 
    #endregion

    /// <summary>
    /// Defines the interface for the view model capable of searching for a special program.
    /// </summary>
    public interface ISpecialProgramSearchViewModel : IAutoCompleteSearchViewModel<SpecialProgramDataContract>
    {
        #region Properties

        /// <summary>
        /// Gets or sets the current insurance.
        /// </summary>
        /// <value>
        /// The current insurance.
        /// </value>
        InsuranceDataContract CurrentInsurance { get; set; }

        /// <summary>
        /// Gets or sets the product unique identifier.
        /// </summary>
        /// <value>
        /// The product unique identifier.
        /// </value>
        Guid ProductUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the service date.
        /// </summary>
        /// <value>
        /// The service date.
        /// </value>
        Nullable<DateTime> ServiceDate { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Process the result of the special program search providers.
        /// </summary>
        /// <param name="result">The result of the special program search providers results.</param>
        void SearchCallback(List<SpecialProgramDataContract> result);

        /// <summary>
        /// Lauches the search for special program.
        /// </summary>
        void DoSearch();

        #endregion
    }
}
