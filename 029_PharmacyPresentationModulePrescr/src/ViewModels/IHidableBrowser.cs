/*
 * Closable window that can also be asked to show or hide its browser.
 */
using Pharmacy.Presentation.Views.Interface;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public interface IHidableBrowser : IClosableWindow
    {
        void ShowBrowser();
        void HideBrowser();
    }
}
