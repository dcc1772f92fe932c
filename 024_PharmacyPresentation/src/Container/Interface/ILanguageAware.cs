/*
 * Lets a component react when the culture changes by receiving the new CultureInfo.
 */
using System.Globalization;

namespace Pharmacy.Presentation.Container.Interface
{
    public interface ILanguageAware
    {
        void LanguageChange(CultureInfo culture);
    }
}
