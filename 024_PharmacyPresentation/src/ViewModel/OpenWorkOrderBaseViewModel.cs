/*
 * Abstract base for entries in the open work order list. Each entry supplies a Description, and
 * IsBlocked is false unless overridden.
 */
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.ViewModel
{
    public abstract class OpenWorkOrderBaseViewModel : ContainerViewModel
    {
        #region Ctors

        public OpenWorkOrderBaseViewModel() : base($"{nameof(OpenWorkOrderBaseViewModel)}")
        {
        }

        #endregion

        #region Properties

        public abstract string Description { get; }

        public virtual bool IsBlocked => false;

        #endregion
    }
}
