using Infrastructure.WPF.ViewModelService;
using System;

namespace Pharmacy.Presentation.Providers
{
    /// <summary>
    /// IPresentationService interface 
    /// </summary>
    public interface IPresentationService
    {
        /// <summary>
        /// Before changing active viewmodel event
        /// </summary>
        event EventHandler<IViewModel> BeforeActiveViewModelChanged;

        /// <summary>
        /// Active active viewmodel changed
        /// </summary>
        event EventHandler<IViewModel> ActiveActiveViewModelChanged;        
    }

}
