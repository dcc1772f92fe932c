/*
 * Drives the popup where the user picks one of the active patient's pillbox justifications to
 * print. When the show event arrives, it clears the selection, rebuilds the combo list newest
 * first, preselects an active entry and asks the shell ribbon to open the print popup. OK
 * publishes the parameters event with the chosen justification. Cancel publishes the same event
 * marked cancelled, and going inactive also triggers Cancel. The SelectedPillbox setter refreshes
 * the OK command, so OK stays disabled while nothing is selected.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Resources;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PillboxJustificationParametersViewModel, IPillboxJustificationParametersViewModel>))]
    public class PillboxJustificationParametersViewModel : ContainerViewModel, IPillboxJustificationParametersViewModel
    {
        private readonly DelegateCommand _okCommand;
        private readonly DelegateCommand _cancelCommand;
        private ObservableConcurrentCollection<ComboPillbox> _pillboxList;
        private Guid _selectedPillbox;


        public PillboxJustificationParametersViewModel()
            : base(typeof(PillboxJustificationParametersViewModel).Name)
        {
            _okCommand = new DelegateCommand(ExecuteOk, OkCanExecute);
            _cancelCommand = new DelegateCommand(ExecuteCancel);
            // Deactivation routes through ExecuteCancel, so it publishes a cancelled event only
            // when the patient guards there pass.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => ExecuteCancel());
            EventManager.Subscribe<ShowPrintPillboxJustificationParametersEvent>(OnShowPrintPillboxJustificationParameters);
        }

        private void OnShowPrintPillboxJustificationParameters(ShowPrintPillboxJustificationParametersEvent obj)
        {
            // Clearing the selection first lets FillPillboxList preselect an active entry and
            // keeps OK disabled until one is chosen; otherwise a previous choice would carry over
            // and block that preselection.
            SelectedPillbox = Guid.Empty;
            FillPillboxList();
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintPillboxJustification
            });
        }

        public DelegateCommand OkCommand
        {
            get { return _okCommand; }
        }

        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteOk()
        {
            PublishPillboxJustificationParametersEvent();
        }

        private bool OkCanExecute()
        {
            // Guid.Empty means no choice: it is the reset value and the fallback when no entry is
            // active.
            return SelectedPillbox != Guid.Empty;
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            // If any link from the factory to the justification collection is null, nothing is
            // published, because the publish helper dereferences that whole chain.
            if (ViewModelFactory != null && ViewModelFactory.ApplicationContext != null &&
                ViewModelFactory.ApplicationContext.ActivePatient != null &&
                ViewModelFactory.ApplicationContext.ActivePatient.PillboxJustificationCollection != null)
            {
                PublishPillboxJustificationParametersEvent(true);
            }
        }

        /// <summary>
        /// SingleOrDefault gives null when no UniqueId matches, as on a cancel with nothing
        /// selected, and throws if two entries share the selected id.
        /// </summary>
        void PublishPillboxJustificationParametersEvent(bool cancelled = false)
        {
            EventManager.Publish(new PublishPrintPillboxJustificationNewParametersEvent
            {
                Cancelled = cancelled,
                PillboxJustification = ViewModelFactory.ApplicationContext.ActivePatient.PillboxJustificationCollection.SingleOrDefault(p => p.UniqueId == SelectedPillbox)
            });
        }

        public ObservableConcurrentCollection<ComboPillbox> PillboxList
        {
            get { return _pillboxList; }
            private set
            {
                _pillboxList = value;

                RaisePropertyChanged(() => PillboxList);
            }
        }

        /// <summary>
        /// Reuses the existing collection after the first call and clears it, so PillboxList change
        /// notification is raised only when the list is first created.
        /// </summary>
        private void FillPillboxList()
        {
            if (PillboxList == null)
            {
                PillboxList = new ObservableConcurrentCollection<ComboPillbox>();
            }
            else
            {
                PillboxList.Clear();
            }

            // Newest start date first. For example, if the newest entry is inactive and the next
            // two are active, the second entry is preselected, because only the first active one
            // met while the selection is still empty is taken.
            foreach (var pillbox in ViewModelFactory.ApplicationContext.ActivePatient.PillboxJustificationCollection.OrderByDescending(p => p.StartDate))
            {
                PillboxList.Add(new ComboPillbox
                {
                    Text = string.Format("{0} {1} - {2}", pillbox.StartDate.ToLocalTime().ToShortDateString(),
                        EnumHelper<PatientConsentStatus>.GetLocalizedText(pillbox.Status), pillbox.Reason()),
                    Value = pillbox.UniqueId
                });

                if (pillbox.Status == PatientConsentStatus.Active && SelectedPillbox == Guid.Empty)
                {
                    SelectedPillbox = pillbox.UniqueId;
                }
            }
        }

        public Guid SelectedPillbox
        {
            get { return _selectedPillbox; }
            set
            {
                // Skipping equal values avoids redundant notifications and CanExecute
                // re-evaluations.
                if (_selectedPillbox != value)
                {
                    _selectedPillbox = value;

                    RaisePropertyChanged(() => SelectedPillbox);

                    // Makes the view query OkCanExecute again so the OK button follows the
                    // selection.
                    OkCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// This view model does not support request-based navigation; it is opened through the show
        /// event instead, so both overrides always throw.
        /// </summary>
        protected override bool IsNavigationTarget(Pharmacy.Presentation.ViewModelService.Navigation.NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
        protected override Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult OnNavigatedTo(Pharmacy.Presentation.ViewModelService.Navigation.NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
