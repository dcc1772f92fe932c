/*
 * Holds a reference to an EO.Wpf WebControl in a plain object.
 */
using EO.Wpf;

namespace Pharmacy.Presentation.ViewModel
{
    public class BrowserSource
    {
        public WebControl Browser;
    }
}
