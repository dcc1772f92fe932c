using Pharmacy.Presentation.Container.Interface;
using Pharmacy.DataContract.DIS;
using System;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the IPrescriberCreateViewModel.
    /// </summary>
    public interface IPrescriberCreateViewModel : IContainerViewModel
    {
        /// <summary>
        /// Prompts the for creation.
        /// </summary>
        /// <param name="prefill">The prefill.</param>
        /// <param name="saveCallback">The save callback.</param>
        /// <param name="cancelCallback">The cancel callback.</param>
        void PromptForCreation(DisValidateInformationDataContract prefill, Action saveCallback, Action cancelCallback);
    }
}
