/*
 * Collects the parameters for sending a prescription to a dispenser device and reports the user's
 * choice as a SendRxToDispenserEvent. OK publishes the chosen device, number of days, start date
 * and packaging option, while Cancel or the application going inactive publishes a null contract
 * instead. Showing the matching smart popup resets the start date to today and the day count to
 * the default. Setting SelectedDispenser rebuilds the packaging option list and raises the
 * visibility flags that depend on it. OK stays disabled until the start date is not in the past
 * and the selected device type's rules are met.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Printing;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Module.Prescription.Converter;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.PrismEvents;
using Pharmacy.Presentation.Module.Prescription.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class SendRxToDispenserViewModel : CompositeViewModel
    {
        /// <summary>
        /// Bound option list for the selected dispenser. UpdateOptionList clears and refills it
        /// each time SelectedDispenser is set.
        /// </summary>
        private readonly ObservableConcurrentCollection<EnumViewModel<SupportedSynMedPackagingType>> _deviceOptionsList = new ObservableConcurrentCollection<EnumViewModel<SupportedSynMedPackagingType>>();
        private readonly DelegateCommand _okCommand;
        private readonly DelegateCommand _cancelCommand;
        private const int NumberOfDaysDefaultValue = 7;
        /// <summary>
        /// The controller factory is not invoked until Controller is first read, which happens on
        /// the first DeviceList access.
        /// </summary>
        private readonly Lazy<IPrescriptionDispenserController> _controller;
        protected IPrescriptionDispenserController Controller
        {
            get { return _controller.Value; }
        }
        /// <summary>
        /// Cache for AllCompliancePackPackagingTypeList, filled on its first read and never rebuilt
        /// afterwards.
        /// </summary>
        private List<EnumViewModel<SupportedSynMedPackagingType>> _alldeviceOptionsList;
        public SendRxToDispenserViewModel(Func<IPrescriptionDispenserController> controller)
            : base(typeof(SendRxToDispenserViewModel).Name)
        {
            _controller = new Lazy<IPrescriptionDispenserController>(controller);
            _okCommand = new DelegateCommand(ExecuteOk, OkCanExecute);
            _cancelCommand = new DelegateCommand(ExecuteCancel);
            // This must come after the commands are created, because the NumberOfDays and
            // PackagingStartDate setters call OkCommand.RaiseCanExecuteChanged.
            ResetParameters();
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(OnShowSendRxToDispenserParameters);
        }

        private void OnShowSendRxToDispenserParameters(ShowShellRibbonMenuSmartPopupEvent e)
        {
            // Only a show event for this popup type resets the values, and hide events are
            // ignored. The selected dispenser and option are kept when the popup is reopened.
            if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.SendRxToDispenserParameters)
            {
                ResetParameters();
            }
        }

        public override void OnApplicationInactive(ApplicationInactiveEvent e)
        {
            // Going inactive is treated exactly like a user cancel, so subscribers receive a null
            // contract.
            ExecuteCancel();
        }

        /// <summary>
        /// Re-queries the controller on every read, so each binding and each SelectedDevice lookup
        /// makes a fresh call. The device types offered depend on the current configuration, and
        /// the packaging (Pacmed) dispenser is always requested.
        /// </summary>
        public ReadOnlyCollection<DeviceDataContract> DeviceList
        {
            get
            {
                var deviceTypes = new List<DeviceType>();
                if (ViewModelFactory.ApplicationContext.GetConfiguration<OnDemandService>(ConfigurationProperty.OnDemandFunctionsActivation).HasFlag(OnDemandService.CondensedMedicationLabel))
                {
                    deviceTypes.Add(DeviceType.CondensedMedicationLabel);
                }

                if (ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(ConfigurationProperty.CompliancePackActivations).CompliancePackSupportedPrintingFormats.Any(cp => cp.Type == CompliancePackPrintingType.SynMed))
                {
                    deviceTypes.Add(DeviceType.SynMed);
                }

                deviceTypes.Add(DeviceType.Pacmed);

                return Controller.ReadDevices(new DeviceReadParamDataContract { DeviceTypes = deviceTypes.ToArray() }).ToList().AsReadOnly();
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<SupportedSynMedPackagingType>> DeviceOptionsList
        {
            get { return _deviceOptionsList; }
        }

        private IEnumerable<EnumViewModel<SupportedSynMedPackagingType>> AllCompliancePackPackagingTypeList
        {
            get
            {
                var converter = new SupportedSynMedPackagingTypeConverter();
                // Drops None and orders by value descending, then by text. The ?? assignment
                // computes the list once and reuses it on later reads.
                return _alldeviceOptionsList ?? (_alldeviceOptionsList = EnumViewModel<SupportedSynMedPackagingType>.GetItems(converter).Where(pt => pt.Value != SupportedSynMedPackagingType.None).OrderByDescending(packagingType => packagingType.Value).ThenBy(packagingType => packagingType.Text).ToList());
            }
        }

        private Guid _selectedDispenser;
        public Guid SelectedDispenser
        {
            get
            {
                return _selectedDispenser;
            }
            set
            {
                // The order here matters: UpdateOptionList runs before the two flag notifications
                // because both flags read DeviceOptionsList. SelectedDispenserOption is not reset
                // when the dispenser changes.
                _selectedDispenser = value;
                RaisePropertyChanged(() => SelectedDispenser);
                OkCommand.RaiseCanExecuteChanged();
                UpdateOptionList();
                RaisePropertyChanged(() => DispenserOptionsAvailable);
                RaisePropertyChanged(() => NoDispenserOptionAvailable);
            }
        }

        private SupportedSynMedPackagingType _selectedDispenserOption;
        public SupportedSynMedPackagingType SelectedDispenserOption
        {
            get
            {
                return _selectedDispenserOption;
            }
            set
            {
                _selectedDispenserOption = value;
                OkCommand.RaiseCanExecuteChanged();
            }
        }

        private DeviceDataContract SelectedDevice
        {
            get
            {
                // First throws InvalidOperationException when no listed device has the selected
                // id. OkCanExecute therefore rules out Guid.Empty before it reaches
                // SelectedDeviceType.
                return DeviceList.First(d => d.UniqueId == SelectedDispenser);
            }
        }

        public DeviceType SelectedDeviceType
        {
            get
            {
                return SelectedDevice.GetDispenserType();
            }
        }

        private int _numberOfDays;
        public int NumberOfDays
        {
            get
            {
                return _numberOfDays;
            }
            set
            {
                // Zero or negative input falls back to the default, so 0 or -3 both become 7,
                // while 14 stays 14.
                _numberOfDays = value > 0 ? value : NumberOfDaysDefaultValue;
                RaisePropertyChanged(() => NumberOfDays);
                OkCommand.RaiseCanExecuteChanged();
            }
        }

        private DateTime _packagingStartDate;
        public DateTime PackagingStartDate
        {
            // Only the date part is returned, so a time of day stored by the setter never affects
            // comparisons or the published contract.
            get { return _packagingStartDate.Date; }
            set
            {
                _packagingStartDate = value;
                RaisePropertyChanged(() => PackagingStartDate);
                OkCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand OkCommand
        {
            get { return _okCommand; }
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteOk()
        {
            // SelectedDevice re-reads DeviceList here, so the published device comes from a fresh
            // controller query.
            PublishSendRxToDispenserEvent(new SendRxToDispenserDataContract
            {
                Device = SelectedDevice,
                NumberOfDays = NumberOfDays,
                PackagingStartDate = PackagingStartDate,
                SupportedSynMedPackagingType = SelectedDispenserOption,
            });
        }

        private bool OkCanExecute()
        {
            // The error is cleared on every evaluation so that correcting the date removes the
            // message. For example, a start date of yesterday re-adds the error and returns false,
            // while today passes.
            RemoveError("PackagingStartDate");
            if (PackagingStartDate.Date < DateTime.Now.Date)
            {
                AddError("PackagingStartDate", Resources.SendRxToDispenserViewModel.DispenserPackagingStartDatePassed);
                return false;
            }
            if (SelectedDispenser == Guid.Empty)
            {
                return false;
            }
            // Condensed-label devices need no packaging option. SynMed devices need one other than
            // None. Any other device type, including the always-listed packaging dispenser, keeps OK
            // disabled.
            if (SelectedDeviceType == DeviceType.CondensedMedicationLabel)
            {
                return true;
            }
            if (SelectedDeviceType == DeviceType.SynMed && SelectedDispenserOption != SupportedSynMedPackagingType.None)
            {
                return true;
            }
            return false;
        }

        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            // A null contract is what tells subscribers that the dialog was cancelled rather than
            // confirmed.
            PublishSendRxToDispenserEvent(null);
        }

        private void PublishSendRxToDispenserEvent(SendRxToDispenserDataContract sendRxToDispenserDataContract)
        {
            EventManager.Publish(new SendRxToDispenserEvent
            {
                SendRxToDispenserDataContract = sendRxToDispenserDataContract
            });
        }

        public bool NoDispenserAvailable
        {
            get
            {
                return !DeviceList.Any();
            }
        }

        public bool NoDispenserOptionAvailable
        {
            get
            {
                var currentDevice = DeviceList.FirstOrDefault(dl => dl.UniqueId == SelectedDispenser);

                // True only for a selected SynMed device whose option list is empty. It is
                // false when no device is selected.
                return currentDevice != null && currentDevice.GetDispenserType() == DeviceType.SynMed && !DeviceOptionsList.Any();
            }
        }

        public bool DispenserOptionsAvailable
        {
            get
            {
                var currentDevice = DeviceList.FirstOrDefault(dl => dl.UniqueId == SelectedDispenser);

                return currentDevice != null && currentDevice.GetDispenserType() == DeviceType.SynMed && DeviceOptionsList.Any();
            }
        }

        private void ResetParameters()
        {
            PackagingStartDate = DateTime.Now.Date;
            NumberOfDays = NumberOfDaysDefaultValue;
        }


        private bool IsOptionSupported(SupportedSynMedPackagingType format)
        {
            // This is a bit-flag containment test: every bit of format must be present in the
            // SupportedPackagingFormat of at least one SynMed entry. For example, a flag value
            // with bits 1 and 4 set accepts format 4 but rejects format 2.
            return ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(ConfigurationProperty.CompliancePackActivations).CompliancePackSupportedPrintingFormats.Exists(cp => cp.Type == CompliancePackPrintingType.SynMed && (cp.SupportedPackagingFormat & format) == format);
        }

        private void UpdateOptionList()
        {
            DeviceOptionsList.Clear();

            // The culture is used only to localize the text of the leading None entry; the other
            // entries keep the converter's text from the cached list.
            var cultureInfo = new CultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName);
            // None is always listed first, whatever the configuration. Supported types from
            // the configuration follow in ascending value order, even though the cached list is
            // sorted descending.
            var supportedTypes = new ObservableConcurrentCollection<EnumViewModel<SupportedSynMedPackagingType>> { new EnumViewModel<SupportedSynMedPackagingType> { Value = SupportedSynMedPackagingType.None, Text = EnumHelper.GetLocalizedText(SupportedSynMedPackagingType.None, cultureInfo) } };
            supportedTypes.AddRange(AllCompliancePackPackagingTypeList.Where(d => IsOptionSupported(d.Value)).OrderBy(format => format.Value));

            // The bound collection is first emptied and then receives every entry in one AddRange
            // call.
            DeviceOptionsList.AddRange(supportedTypes);
        }
    }
}
