/*
 * Collects the options for printing a delivery form in a popup and returns them through a
 * callback. The popup is driven by ShowShellRibbonMenuSmartPopupEvent: when one arrives with Show
 * set and the PrintDeliveryForm type, any callback it carries is stored. Load then refreshes the
 * address list and resets every field to defaults taken from the active patient and the
 * application context. OK passes the chosen values to the stored callback, and Cancel passes a
 * cancelled response; Cancel also runs when the application goes inactive. Both then publish a
 * hide event and drop the callback. Reaching this view model through navigation throws.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PrintDeliveryFormParametersViewModel, IPrintDeliveryFormParametersViewModel>))]
    public class PrintDeliveryFormParametersViewModel : ContainerViewModel, IPrintDeliveryFormParametersViewModel
    {
        /// <summary>
        /// OK is enabled only while OkCanExecute holds, so the setters of StartDate, EndDate and
        /// NumberOfCopies ask the command to re-check it.
        /// </summary>
        private readonly DelegateCommand _okCommand;
        private readonly DelegateCommand _cancelCommand;

        /// <summary>
        /// Set only by a show event that carries a callback and cleared after each close; while it
        /// is null, OK and Cancel only close the popup.
        /// </summary>
        private Action<SmartPopupResponse<PrintDeliveryFormParametersResponse>> _responseCallback;

        private bool _isThermalReceiptFormat;

        /// <summary>
        /// Cached full list of address types in display order, built lazily; a language change
        /// resets it to null so it is rebuilt.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<AddressType>> _addressTypeList;
        private AddressType _addressType;

        private DateTime? _startDate;
        private DateTime? _endDate;
        private bool _printPreview;

        private bool _excludeReceiptTotal;

        private int _numberOfCopies;

        public PrintDeliveryFormParametersViewModel() : base(typeof(PrintDeliveryFormParametersViewModel).Name)
        {
            _okCommand = new DelegateCommand(ExecuteOk, OkCanExecute);

            _cancelCommand = new DelegateCommand(ExecuteCancel);
            // Going inactive is handled like Cancel, so a caller still waiting gets a cancelled
            // response and the popup is hidden.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => ExecuteCancel());

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PrintDeliveryForm)
                {
                    // Only this subtype supplies a callback; a plain show event leaves the field
                    // as it is and still loads the popup.
                    if (e is ShowShellRibbonMenuSmartPopupEventWithResponseCallback<PrintDeliveryFormParametersResponse> e2)
                    {
                        _responseCallback = e2.ResponseCallback;
                    }

                    // Runs after the callback is stored, so the defaults are set before the user
                    // can confirm.
                    Load();
                }
            });
        }

        /// <summary>
        /// Runs on every Load, so each opening starts from these defaults rather than from the
        /// choices made last time.
        /// </summary>
        private void SetDefaultValues()
        {
            var patient = ViewModelFactory.ApplicationContext.ActivePatient;

            IsThermalReceiptFormat = true;
            // Picks the first address the patient has, in the order delivery, billing, home;
            // home is the fallback and is never filtered out of the list.
            AddressType = patient.HasAddressDelivery() ? AddressType.Delivery :
                patient.HasAddressBilling() ? AddressType.Billing : AddressType.Home;
            // Taken from configuration; if it is 0 or less, OK stays disabled until the user
            // enters a positive count.
            NumberOfCopies = ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.ThermalReceiptNumberOfCopiesForDelivery);
            PrintPreview = true;

            // Both dates default to the same day: the work date when one is set, otherwise today
            // at midnight. This one-day range already satisfies EndDate >= StartDate.
            StartDate = ViewModelFactory.ApplicationContext.WorkDate ?? DateTime.Now.Date;
            EndDate = ViewModelFactory.ApplicationContext.WorkDate ?? DateTime.Now.Date;
            ExcludeReceiptTotal = false;
        }

        public bool IsThermalReceiptFormat
        {
            get { return _isThermalReceiptFormat; }
            set
            {
                _isThermalReceiptFormat = value;
                RaisePropertyChanged(() => IsThermalReceiptFormat);
            }
        }
        /// <summary>
        /// Has no field of its own; it is the inverse of IsThermalReceiptFormat, so setting it also
        /// raises the change for that property.
        /// </summary>
        public bool IsLabelFormat
        {
            get { return !IsThermalReceiptFormat; }
            set
            {
                IsThermalReceiptFormat = !value;
                RaisePropertyChanged(() => IsLabelFormat);
            }
        }

        /// <summary>
        /// Each get returns a new collection filtered against whichever patient is active at that
        /// moment. Raising the change for this property, as Load does, therefore re-evaluates which
        /// address types are offered.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<AddressType>> AddressTypeList
        {
            get
            {
                if (_addressTypeList == null)
                {
                    _addressTypeList = new ObservableConcurrentCollection<EnumViewModel<AddressType>>(EnumViewModel<AddressType>.GetItems().OrderBy(at => AddressTypeExtensions.OrderedList.IndexOf(at.Value)));
                }

                return new ObservableConcurrentCollection<EnumViewModel<AddressType>>(_addressTypeList.Where(t => FilterAddressType(t.Value)).ToList());
            }
        }

        /// <summary>
        /// Delivery, Billing and Other are offered only when the active patient has that kind of
        /// address; any other type, Home included, always passes.
        /// </summary>
        private bool FilterAddressType(AddressType addressType)
        {
            var patient = ViewModelFactory.ApplicationContext.ActivePatient;

            switch (addressType)
            {
                case AddressType.Delivery:
                    return patient.HasAddressDelivery();
                case AddressType.Billing:
                    return patient.HasAddressBilling();
                case AddressType.Other:
                    return patient.HasAddressOther();
                default:
                    return true;
            }
        }

        public AddressType AddressType
        {
            get { return _addressType; }
            set
            {
                _addressType = value;
                RaisePropertyChanged(() => AddressType);
            }
        }

        public DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                RaisePropertyChanged(() => StartDate);
                _okCommand.RaiseCanExecuteChanged();
            }
        }

        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                RaisePropertyChanged(() => EndDate);
                _okCommand.RaiseCanExecuteChanged();
            }
        }

        public bool PrintPreview
        {
            get { return _printPreview; }
            set
            {
                _printPreview = value;
                RaisePropertyChanged(() => PrintPreview);
            }
        }

        public bool ExcludeReceiptTotal
        {
            get { return _excludeReceiptTotal; }
            set
            {
                _excludeReceiptTotal = value;
                RaisePropertyChanged(() => ExcludeReceiptTotal);
            }
        }

        public int NumberOfCopies
        {
            get { return _numberOfCopies; }
            set
            {
                _numberOfCopies = value;
                RaisePropertyChanged(() => NumberOfCopies);
                _okCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand OkCommand
        {
            get { return _okCommand; }
        }

        /// <summary>
        /// The response copies the current property values. Closing afterwards clears the callback,
        /// so a later OK or Cancel will not call it again until a new show event supplies one.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecuteOk()
        {
            _responseCallback?.Invoke(new PrintDeliveryFormParametersResponse
            {
                IsThermalReceiptFormat = IsThermalReceiptFormat,
                AddressType = AddressType,
                NumberOfCopies = NumberOfCopies,
                ExcludeReceiptTotal = ExcludeReceiptTotal,
                StartDate = StartDate,
                EndDate = EndDate,
                PrintPreview = PrintPreview,
            });
            ClosePopup();
        }

        private bool OkCanExecute()
        {
            // Example: a start date of the 10th with an end date of the 9th fails; the same day
            // for both with 1 copy passes.
            return StartDate.HasValue && EndDate.HasValue && EndDate.Value >= StartDate.Value && NumberOfCopies > 0;
        }

        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<PrintDeliveryFormParametersResponse>());
            ClosePopup();
        }

        /// <summary>
        /// The hide event uses the same popup type the constructor listens for, but because Show is
        /// false, that handler does not reload the popup.
        /// </summary>
        private void ClosePopup()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintDeliveryForm
            });

            InitializeData();
        }

        private void InitializeData()
        {
            _responseCallback = null;
        }

        public void Load()
        {
            RaisePropertyChanged(() => AddressTypeList);

            SetDefaultValues();
        }

        /// <summary>
        /// Clearing the cache makes the next get rebuild the items from EnumViewModel.GetItems
        /// under the new culture.
        /// </summary>
        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            _addressTypeList = null;
            RaisePropertyChanged(() => AddressTypeList);
        }

        /// <summary>
        /// Navigation requests are rejected; the popup is opened and closed only through the
        /// smart-popup events.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
