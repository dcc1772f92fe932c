/*
 * Holds a patient's auto-refill preferences for editing: a prepay mode, a maximum payment amount
 * and a delivery route type. The two option lists are built lazily on first read from the types
 * supported by the current application configuration, and each begins with an entry whose Value is
 * null, meaning no choice. SetPatientAutoRefillPreferencesData copies a patient into the
 * selections with Active off and Loading on, and AssignDataContext writes the selections back to a
 * patient contract. Changing either selection raises its property change and passes the property
 * name to HandleDirtyFlag, while a language change refreshes every option's localization.
 */
using Microsoft.Practices.Prism.ViewModel;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientAutoRefillPreferencesViewModel, IPatientAutoRefillPreferencesViewModel>))]
    public class PatientAutoRefillPreferencesViewModel : ContainerViewModel, IPatientAutoRefillPreferencesViewModel
    {
        #region Fields

        #region ARPrePayMode
        private ObservableConcurrentCollection<ARPrePayModeViewModel> _prePayModeList;
        private ARPrePayModeViewModel _selectedPrePayMode;
        #endregion

        private decimal? _autoRefillMaxPaymentAmount;

        #region DeliveryRouteType
        private ObservableConcurrentCollection<DeliveryRouteTypeViewModel> _deliveryRouteTypeList;
        private DeliveryRouteTypeViewModel _selectedDeliveryRouteType;
        #endregion
        #endregion Fields

        #region Properties

        #region ARPrePayMode
        public ObservableConcurrentCollection<ARPrePayModeViewModel> PrePayModeList
        {
            get
            {
                if (_prePayModeList == null)
                {
                    // Built only while the field is still null, so the supported payment types
                    // reflect the online-payments service state and delivery-type configuration at
                    // first read and stay fixed for this instance afterwards.
                    var prePayModeEnumList = WorkOrderDataHelper.GetSupportedPaymentTypes(ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.OnlinePayments),
                        ViewModelFactory.ApplicationContext.GetConfiguration<DeliveryRouteTypeActivation>(ConfigurationProperty.DeliveryTypes), null);
                    // The leading null-valued item is the "none" option that loading falls back to
                    // when the patient has no mode or an unsupported one.
                    var prePayModeList = new[] { new ARPrePayModeViewModel(null) }.ToList();
                    prePayModeList.AddRange(prePayModeEnumList.Select(pt => new ARPrePayModeViewModel(pt)));
                    _prePayModeList = new ObservableConcurrentCollection<ARPrePayModeViewModel>(prePayModeList);
                }
                return _prePayModeList;
            }
        }

        public ARPrePayModeViewModel SelectedPrePayMode
        {
            get
            {
                return _selectedPrePayMode;
            }
            set
            {
                _selectedPrePayMode = value;
                RaisePropertyChanged(() => SelectedPrePayMode);
                // IsAutoCharge is computed from the selection, so it must be re-announced whenever
                // the selection changes.
                RaisePropertyChanged(() => IsAutoCharge);
                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => SelectedPrePayMode));
            }
        }

        public bool IsAutoCharge
        {
            get
            {
                var prePayMode = SelectedPrePayMode;
                if (prePayMode == null)
                    return false;

                // Only the AutoCharge mode counts; a null selection and the null-valued "none"
                // item both yield false.
                return prePayMode.Value == ARPrePayMode.AutoCharge;
            }
        }

        public virtual decimal? AutoRefillMaxPaymentAmount
        {
            get
            {
                return _autoRefillMaxPaymentAmount;
            }
            // Unlike the two selection setters, this setter makes no HandleDirtyFlag call and is
            // marked with NotifyWhenDirty instead.
            [NotifyWhenDirty]
            set
            {
                _autoRefillMaxPaymentAmount = value;
                RaisePropertyChanged(() => AutoRefillMaxPaymentAmount);
            }
        }
        #endregion

        #region DeliveryRouteType

        public ObservableConcurrentCollection<DeliveryRouteTypeViewModel> DeliveryRouteTypeList
        {
            get
            {
                if (_deliveryRouteTypeList == null)
                {
                    var deliveryRouteTypeEnumList = WorkOrderDataHelper.GetSupportedDeliveryTypes(ViewModelFactory.ApplicationContext.GetConfiguration<DeliveryRouteTypeActivation>(ConfigurationProperty.DeliveryTypes));
                    // OnDemandWorkOrderEntry is removed so it never appears as an auto-refill
                    // delivery choice.
                    deliveryRouteTypeEnumList.Remove(DeliveryRouteType.OnDemandWorkOrderEntry);
                    var deliveryRouteTypeList = new[] { new DeliveryRouteTypeViewModel(null) }.ToList();
                    deliveryRouteTypeList.AddRange(deliveryRouteTypeEnumList.Select(drt => new DeliveryRouteTypeViewModel(drt)));
                    _deliveryRouteTypeList = new ObservableConcurrentCollection<DeliveryRouteTypeViewModel>(deliveryRouteTypeList);
                }
                return _deliveryRouteTypeList;
            }
        }

        public DeliveryRouteTypeViewModel SelectedDeliveryRouteType
        {
            get
            {
                return _selectedDeliveryRouteType;
            }
            set
            {
                _selectedDeliveryRouteType = value;
                RaisePropertyChanged(() => SelectedDeliveryRouteType);
                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => SelectedDeliveryRouteType));
            }
        }
        #endregion
        #endregion

        #region Constructor

        public PatientAutoRefillPreferencesViewModel() : base(typeof(PatientAutoRefillPreferencesViewModel).Name)
        {
        }

        #endregion Constructor

        #region Methods

        public void SetPatientAutoRefillPreferencesData(PatientDataContract patient)
        {
            //Prevent dirtyflag
            Active = false;
            Loading = true;

            this.ClearDirtyFlags();

            #region ARPrePayMode

            // With a null patient the comparison is against null and picks the null-valued item
            // directly; a stored mode missing from the supported list finds nothing and falls
            // through to the fallback below, which picks that same item.
            var prePayMode = PrePayModeList.FirstOrDefault(ppm => ppm.Value == patient?.AutoRefillPrePayMode);
            if (prePayMode == null)
                prePayMode = PrePayModeList.FirstOrDefault(ppm => !ppm.Value.HasValue);

            SelectedPrePayMode = prePayMode;

            // Loaded regardless of the selected mode, but AssignDataContext keeps it only under
            // AutoCharge.
            AutoRefillMaxPaymentAmount = patient?.AutoRefillMaxPaymentAmount;

            #endregion ARPrePayMode

            #region DeliveryRouteType

            var deliveryRouteType = DeliveryRouteTypeList.FirstOrDefault(drt => drt.Value == patient?.AutoRefillDeliveryRouteType);
            if (deliveryRouteType == null)
                deliveryRouteType = DeliveryRouteTypeList.FirstOrDefault(drt => !drt.Value.HasValue);

            SelectedDeliveryRouteType = deliveryRouteType;

            #endregion DeliveryRouteType

            // Active and Loading are restored only after every selection is set, so all the
            // setters above run while loading.
            Active = true;
            Loading = false;
        }

        public void AssignDataContext(ref PatientDataContract dataContract)
        {
            // The null-valued "none" item and a missing selection both store null; the same holds
            // for the delivery route type below.
            dataContract.AutoRefillPrePayMode = SelectedPrePayMode?.Value ?? null;
            // The amount is written only for AutoCharge; e.g. a patient loaded with a different
            // mode and an amount of 50 is saved with a null amount.
            dataContract.AutoRefillMaxPaymentAmount = IsAutoCharge ? AutoRefillMaxPaymentAmount : null;
            dataContract.AutoRefillDeliveryRouteType = SelectedDeliveryRouteType?.Value ?? null;
        }

        #endregion Methods

        #region Overrides

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Reading the lists here builds them first if they have not been built yet.
            foreach (var prePayModeItem in PrePayModeList)
            {
                prePayModeItem.RefreshLocalization();
            }

            foreach (var deliveryTypeItem in DeliveryRouteTypeList)
            {
                deliveryTypeItem.RefreshLocalization();
            }
        }

        #endregion Overrides
    }
}
