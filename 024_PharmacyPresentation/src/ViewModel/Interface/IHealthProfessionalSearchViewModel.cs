using System;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the IHealthProfessionalSearchViewModel.
    /// </summary>
    public interface IHealthProfessionalSearchViewModel
    {
        /// <summary>
        /// Gets selected health professional unique id.
        /// </summary>
        Guid? SelectedHealthProfessional { get; }
    }
}
