using System;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the IPatientPricingPolicyViewModel.
    /// </summary>
    public interface IPatientPricingPolicyViewModel : IContainerViewModel, IPersistenceService<PatientDataContract>
    {
        /// <summary>
        /// Set the IPatientPricingPolicy data
        /// </summary>
        void SetPatientPriceCodeData(PatientDataContract patient);

        /// <summary>
        /// Set the PriceCode data.
        /// </summary>
        void SetPriceCodeData(string priceCode);

        /// <summary> Clear IsDirty flag set due to user input of a search string. </summary>
        void ClearSearchStringDirtyFlag();

        /// <summary>
        /// Gets the price code.
        /// </summary>
        string PriceCode { get; }

        /// <summary>
        /// Price code changed event.
        /// </summary>
        event EventHandler PriceCodeChangedEvent;

        /// <summary>
        /// Uses plain EventHandler, so subscribers get only the sender and EventArgs; any price
        /// code or validity state must be read from the view model itself through PriceCode or
        /// IsValid.
        /// </summary>
        event EventHandler PriceCodeResultChangingEvent;

        /// <summary>
        /// Also a plain EventHandler with no payload; handlers that need the resulting price code
        /// must read PriceCode and IsValid from the sender.
        /// </summary>
        event EventHandler PriceCodeResultChangedEvent;

        /// <summary>
        /// Indicative if value enter in the control is valid.
        /// </summary>
        bool IsValid { get; }
    }
}
