/*
 * Contract for a location details panel loaded from a location detail response, unloaded, queried
 * through IsLoaded and told of culture changes.
 */
using Infrastructure.Interface;
using Pharmacy.DataContract.DIS;
using System.Globalization;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface ILocationDetailsViewModel : IContainerViewModel
    {
        void Load(DisServiceLocationDetailResponseDataContract parameter);
        void Unload();

        bool IsLoaded { get; }

        void OnLanguageChange(CultureInfo culture);
    }
}
