/*
 * Backs a popup where the user picks one of the active patient's chronic service justifications to
 * print. When the shell announces this popup being shown, the selection is reset and the combo
 * list is rebuilt from the patient's collection, newest first, with the first active entry
 * preselected. OK publishes a hide event carrying the chosen data contract, while Cancel, also run
 * when the application goes inactive, publishes the same hide event with no data. Region
 * navigation into this view model is rejected with an exception.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Views;
using Pharmacy.Presentation.Module.Prescription.Views.Resources;
using Pharmacy.Presentation.PrismEvent;
using System;
using System.ComponentModel;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using System.Linq;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Common;
using System.ServiceModel;
using Infrastructure.Common.Exception;
using Pharmacy.Presentation.Container;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Helper;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Combo box item: Text is the label shown to the user, and Value is the justification's
    /// UniqueId, which ExecuteOk uses to find the data contract again.
    /// </summary>
    public class ComboChronicService {
        public string Text {get;set;}
        public Guid Value {get;set;}
    }

    [TypeConverter(typeof (ViewModelConverter<ChronicServiceJustificationParametersViewModel, IChronicServiceJustificationParametersViewModel>))]
    public class ChronicServiceJustificationParametersViewModel : ContainerViewModel, IChronicServiceJustificationParametersViewModel
    {
        private readonly DelegateCommand _okCommand;
        private readonly DelegateCommand _cancelCommand;
        private ObservableConcurrentCollection<ComboChronicService> _chronicServiceList;
        /// <summary>
        /// Guid.Empty means nothing is selected, and OkCanExecute keeps OK disabled in that state.
        /// </summary>
        private Guid _selectedChronicService;

        public ChronicServiceJustificationParametersViewModel()
            : base(typeof(ChronicServiceJustificationParametersViewModel).Name)
        {
            // OK's enabled state is re-evaluated whenever the SelectedChronicService setter calls
            // RaiseCanExecuteChanged.
            _okCommand = new DelegateCommand(ExecuteOk, OkCanExecute);
            _cancelCommand = new DelegateCommand(ExecuteCancel);

            // Losing application focus cancels the popup, so it closes without sending a
            // justification.
            EventManager.Subscribe(new Action<ApplicationInactiveEvent>((e) =>
            {
                ExecuteCancel();
            }));
            EventManager.Subscribe(new Action<ShowShellRibbonMenuSmartPopupEvent>((e) =>
            {
                // Only show events for this popup type refill the list. The hide events this class
                // publishes carry Show = false, so they never trigger a refill.
                if (e.Show && (e.SmartPopupType == ShellRibbonMenuSmartPopupType.PrintChronicServiceJustification))
                {
                    // Clearing the selection first lets FillChronicServiceList preselect the first
                    // active entry; a selection left from an earlier opening would block that.
                    SelectedChronicService = Guid.Empty;
                    FillChronicServiceList();
                }
            }));

        }

        public DelegateCommand OkCommand { get {return _okCommand;} }
        public DelegateCommand CancelCommand { get {return _cancelCommand;} }



        [ValidationErrorHandling]
        protected virtual void ExecuteOk() {
            // Looks up the contract whose UniqueId matches the selected Guid. SingleOrDefault
            // yields null when nothing matches and throws if two entries share that UniqueId.
            PublishChronicServiceJustificationParametersEvent(ViewModelFactory.ApplicationContext.ActivePatient.ChronicServiceJustificationCollection.SingleOrDefault(p => p.UniqueId == this.SelectedChronicService));
        }

        bool OkCanExecute() {
            return (SelectedChronicService != Guid.Empty);
        }
        
        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            // The hide event is published only when the whole chain down to the patient's
            // collection exists; if any link is null, Cancel publishes nothing.
            if (ViewModelFactory != null && ViewModelFactory.ApplicationContext != null && ViewModelFactory.ApplicationContext.ActivePatient != null && ViewModelFactory.ApplicationContext.ActivePatient.ChronicServiceJustificationCollection != null)
            {
                PublishChronicServiceJustificationParametersEvent(null);
            }
        }

        private void PublishChronicServiceJustificationParametersEvent(ChronicServiceJustificationDataContract dataToSave)
        {
            // This event subtype carries the chosen contract in AdditionalData, and Show = false
            // tells subscribers the popup is closing.
            ShowShellRibbonMenuSmartPopupEvent smartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<ChronicServiceJustificationDataContract>
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintChronicServiceJustification,
                AdditionalData = dataToSave
            };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(smartPopupEvent);
        }

        #region Collections
        public ObservableConcurrentCollection<ComboChronicService> ChronicServiceList
        {
            get
            {
                return _chronicServiceList;
            }
            private set
            {
                _chronicServiceList = value;
                RaisePropertyChanged(() => ChronicServiceList);
            }
        }
        /// <summary>
        /// Reuses the existing collection by clearing it, so a bound view keeps the same instance;
        /// a property change is raised only when the collection is first created.
        /// </summary>
        private void FillChronicServiceList()
        {
            if (ChronicServiceList == null)
            {
                ChronicServiceList = new ObservableConcurrentCollection<ComboChronicService>();
            }
            else
            {
                ChronicServiceList.Clear();
            }
            // On veut la plus récente en premier
            foreach (ChronicServiceJustificationDataContract service in ViewModelFactory.ApplicationContext.ActivePatient.ChronicServiceJustificationCollection.OrderByDescending(p => p.StartDate))
            {
                ChronicServiceList.Add(new ComboChronicService
                {
                    Text = string.Format("{0} {1} - {2}",
                                         service.StartDate.ToLocalTime().ToShortDateString(),
                                         EnumHelper<PatientConsentStatus>.GetLocalizedText(service.Status),
                                         service.Reason()),
                    Value = service.UniqueId
                });

                // Only the first active entry reached, which is the most recent one, becomes the
                // default. For example, a sorted list of Revoked, then Active X, then Active Y
                // selects X. If no entry is active, the selection stays Guid.Empty and OK stays
                // disabled.
                if ((service.Status == PatientConsentStatus.Active) && (SelectedChronicService == Guid.Empty))
                {
                    SelectedChronicService = service.UniqueId;
                }
            }
        }
        #endregion

        public Guid SelectedChronicService
        {
            get
            {
                return _selectedChronicService;
            }
            set
            {
                // Setting the current value again changes nothing and raises no notifications.
                if (_selectedChronicService != value)
                {
                    _selectedChronicService = value;
                    RaisePropertyChanged(() => SelectedChronicService);
                    OkCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Reaching this view model through region navigation always throws; it is reached only
        /// through the smart popup events.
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
