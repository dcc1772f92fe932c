/*
 * Contract for a service location panel that is loaded from a location data contract, can be
 * unloaded and reports its state through IsLoaded. Its address and contact fields are strings.
 */
using Infrastructure.Interface;
using Pharmacy.DataContract.Prescription;
using System;
using System.Globalization;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface IDisServiceLocationViewModel : IContainerViewModel
    {
        void Load(DisServiceLocationDataContract parameter);
        void Unload();

        bool IsLoaded { get; }

        /// <summary>
        /// Receives the new culture when the language changes.
        /// </summary>
        void OnLanguageChange(CultureInfo culture);
        string FacilityIdAndLocationName { get; }
        string Type { get; }
        string Address { get; }
        string City { get; }
        string ProvinceAndCountry { get; }
        string PostalCode { get; }
        string Telephone { get; }
        string PickupTime { get; }
    }
}
