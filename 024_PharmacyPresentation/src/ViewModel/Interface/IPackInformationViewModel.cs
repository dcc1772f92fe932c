using Pharmacy.Presentation.Container.Interface;
using System;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the IPackInformationViewModel.
    /// </summary>
    public interface IPackInformationViewModel : IContainerViewModel
    {
        /// <summary>
        /// Gets the is all mandatory information added out.
        /// </summary>
        bool GetIsAllMandatoryInfoFilledOut();

        /// <summary>
        /// Load default pack.
        /// </summary>
        void LoadDefaultPack();

        /// <summary>
        /// Creates a pack.
        /// </summary>
        /// <param name="productUniqueId">Product unique id.</param>
        /// <returns>The packUniqueId.</returns>
        Guid? CreatePack(Guid productUniqueId);
    }
}
