/*
 * Shows the details of one service location taken from a
 * DisServiceLocationDetailResponseDataContract. Load stores the contract in Binding and Unload
 * clears it; each refreshes all bindings. The read-only properties take their values from Binding
 * through the base GetValue helper. The navigation overrides always throw, so Load is the only way
 * to fill this view model. CloseCommand raises a close event for the handlers to act on.
 */
namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    using System.ComponentModel;
    using System.Globalization;
    using Infrastructure.Common.Exception;
    using Infrastructure.DataContract.Formatter;
    using Pharmacy.DataContract.DIS;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Container.Event.Prescription;
    using Pharmacy.Presentation.Container.Interface.Prescription;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.ViewportManager;

    [TypeConverter(typeof(ViewModelConverter<LocationDetailsViewModel, ILocationDetailsViewModel>))]
    public class LocationDetailsViewModel : ContainerViewModel<DisServiceLocationDetailResponseDataContract>, ILocationDetailsViewModel
    {
        public LocationDetailsViewModel()
            : base(typeof(LocationDetailsViewModel).Name)
        {
            // Closing only raises CloseViewEvent with this instance as its argument; Binding is
            // left as it is.
            CloseCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(CloseExecute);
        }

        public Microsoft.Practices.Prism.Commands.DelegateCommand CloseCommand { get; set; }

        private void CloseExecute()
        {
            Raise(new LocationDetailsViewModelEvent.CloseViewEvent(this));
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            RaisePropertyChanged(string.Empty);
        }

        public void Load(DisServiceLocationDetailResponseDataContract parameter)
        {
            // The empty property name refreshes every bound property, including IsLoaded, which is
            // true while Binding is not null.
            Binding = parameter;
            RaisePropertyChanged(string.Empty);
        }

        public void Unload()
        {
            // After Unload, IsLoaded is false and the text properties read from a null Binding
            // through GetValue.
            Binding = null;
            RaisePropertyChanged(string.Empty);
        }

        public bool IsLoaded
        {
            get { return (Binding != null); }
        }

        public string LocationDetailName
        {
            get { return base.GetValue(() => Binding.LocationName); }
        }

        public string LocationDetailLicense
        {
            get { return base.GetValue(() => Binding.LdsId); }

        }

        public string LocationDetailAddress
        {
            // Address, city and postal code are joined with newline characters so they appear on
            // three lines.
            get { return base.GetValue(() => $"{Binding.Address}\n{Binding.City}\n{Binding.PostalCode}"); }

        }

        public string LocationDetailPhone
        {
            // The raw number from Binding goes to PhoneNumberFormatter along with a flag set to
            // true.
            get { return PhoneNumberFormatter.GetFormattedPhoneNumber(base.GetValue(() => Binding.PhoneNumber), true); }
        }

        public string LocationDetailResponsible
        {
            get { return base.GetValue(() => Binding.ResponsableName); }
        }

        public string LocationDetailLocationCode
        {
            get { return base.GetValue(() => Binding.LocationCodeDescription.Current); }
        }

        /// <summary>
        /// Both navigation overrides throw RequestNavigateDeprecatedException with the type and
        /// request type, so the view model cannot be the target of a navigation request.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(
            NavigationRequestType requestType,
            ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
