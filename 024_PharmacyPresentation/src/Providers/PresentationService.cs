/*
 * Exposes two events that carry a view model. The protected virtual On methods raise them, so only
 * this class or a subclass can fire them.
 */
using Infrastructure.WPF.ViewModelService;
using System;

namespace Pharmacy.Presentation.Providers
{
    public class PresentationService : IPresentationService
    {
        public event EventHandler<IViewModel> BeforeActiveViewModelChanged;

        public event EventHandler<IViewModel> ActiveActiveViewModelChanged;

        protected virtual void OnBeforeActiveViewModelChanged(IViewModel e)
        {
            var handler = BeforeActiveViewModelChanged;
            // When there are no subscribers the handler is null and nothing is raised.
            handler?.Invoke(this, e);
        }

        protected virtual void OnActiveActiveViewModelChanged(IViewModel e)
        {
            var handler = ActiveActiveViewModelChanged;
            handler?.Invoke(this, e);
        }
    }
}
