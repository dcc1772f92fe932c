/*
 * Contract for a web view model that loads its home page, optionally forcing a reload.
 */
namespace Pharmacy.Presentation
{
    public interface IWebViewModel
    {
        void LoadHomePage(bool forceReload);
    }
}
