using Infrastructure.WPF.Localization;

namespace Pharmacy.Presentation.Resources
{
    /// <summary>
    /// Text of the current culture looked up by its key: {res:Localize KEY}, the same lookup as
    /// CultureKey.
    /// </summary>
    public class Localize : CultureKey
    {
        public Localize(string resourceKey)
        {
            ResourceKey = resourceKey;
        }
    }
}
