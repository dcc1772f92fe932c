/*
 * Wraps a DisServiceLocationDataContract as display text for a service location. Load stores the
 * contract and Unload clears it, and each raises a change notification for every property so
 * bindings re-read. The text properties are computed on demand from the stored contract through
 * GetValue, and the facility name falls back to a dash. The two facility flags ask DisHelper about
 * the facility id, and language changes re-raise all properties so culture-dependent text such as
 * the pickup date is rebuilt.
 */
namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
  using System;
  using System.ComponentModel;
  using System.Globalization;
  using System.Windows;
  using Pharmacy.Common.Helper;
  using Pharmacy.Presentation.Container.Interface.Prescription;
  using Pharmacy.DataContract.Prescription;
  using Pharmacy.Presentation.Container;
  using Pharmacy.Presentation.ViewModelService.Converter;

  [TypeConverter(typeof(ViewModelConverter<DisServiceLocationViewModel, IDisServiceLocationViewModel>))]
  public class DisServiceLocationViewModel : 
    ContainerViewModel<DisServiceLocationDataContract>, 
    IDisServiceLocationViewModel
  {
    #region construction

    public DisServiceLocationViewModel() : base(typeof(DisServiceLocationViewModel).Name)
    {
    }

    public void Load(DisServiceLocationDataContract parameter)
    {
      Binding = parameter;
      // An empty property name tells WPF bindings that every property changed, so IsLoaded and all
      // text properties refresh at once.
      base.RaisePropertyChanged(string.Empty);
    }

    public void Unload()
    {
      Binding = null;
      base.RaisePropertyChanged(string.Empty);
    }

    #endregion

    #region helper methods

    private string GetValueOrDash(Func<string> f)
    {
      // Substitutes "-" whenever GetValue yields null, so the view shows a placeholder instead of
      // an empty cell.
      return GetValue(f) ?? "-";
    }

    #endregion

    #region ILanguageAware

    public override void OnLanguageChange(CultureInfo culture)
    {
      RaisePropertyChanged(String.Empty);
    }

    #endregion
    #region IDisServiceLocationViewModel

    public bool IsLoaded
    {
      get
      {
        return Binding != null;
      }
    }

    public string FacilityIdAndLocationName
    {
      get
      {
        return GetValueOrDash(() => 
        { 
          // The id prefix is shown only when an id exists and IsQuebecDisActivated is false; for
          // example id "123" and name "Clinic" give "123 - Clinic", otherwise just "Clinic".
          return !string.IsNullOrEmpty(Binding.FacilityId) && !IsQuebecDisActivated
            ? string.Format("{0} - {1}", Binding.FacilityId, Binding.Name) 
            : Binding.Name; 
        });
      }
    }

    public bool IsOutSideQuebecFacility
    {
      get
      {
        // Checks Binding itself rather than going through GetValue, so an unloaded view model
        // reports false.
        return Binding != null && DisHelper.IsOutsideQuebecId(Binding.FacilityId);
      }
    }

    public bool IsNotRecognizedFacility
    {
      get
      {
        return Binding != null && DisHelper.IsNotRecognizedId(Binding.FacilityId);
      }
    }

    public string Type
    {
      // Prefers the establishment type's Current value and falls back to Code when no
      // establishment type is set.
      get { return GetValue(() => Binding.EstablishmentType != null ? Binding.EstablishmentType.Current : Binding.Code); }
    }

    public string Address
    {
      get { return GetValue(() => Binding.Address); }
    }

    public string City
    {
      get { return GetValue(() => Binding.City); }
    }

    public string ProvinceAndCountry
    {
      get { return GetValue(() => string.Format("{0} {1}", Binding.StateProvince, Binding.Country)); }
    }

    public string PostalCode
    {
      get { return GetValue(() => Binding.PostalCode); }
    }

    public string Telephone
    {
      get { return GetValue(() => Infrastructure.DataContract.Formatter.PhoneNumberFormatter.GetFormattedPhoneNumber(Binding.Telephone, false)); }
    }

    public string PickupTime
    {
      get
      {
        return GetValue(() =>
          {
            if (Binding.PickupTime.HasValue)
            {
              // Formats the date with ToShortDateString, which follows the current culture, into
              // the localized resource pattern; with no pickup time the lambda returns null.
              return string.Format(ViewModels.Resources.PrescriptionPharmaNetComplInfoViewModel.PickupTime, Binding.PickupTime.Value.ToShortDateString());
            }
            return null;
          });
      }
    }
    #endregion
  }
}
