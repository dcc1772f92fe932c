/*
 * View model for the fonts dev-tools page, with no members beyond its container base.
 */
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Shell.DevTools.ViewModels
{
    public class FontsViewModel : ContainerViewModel
    {
        public FontsViewModel() : base(nameof(PalettesViewModel))
        {
        }
    }
}
