/*
 * Shows a popup that lists the notes of a work order. A shell popup event carrying a list of note
 * data contracts is turned into a collection of note view models sorted by creation date. Closing,
 * by command or when the application goes inactive, publishes a hide event and clears the
 * collection, so the next opening starts empty.
 */
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class ViewWorkOrderNotesViewModel : ContainerViewModel
    {
        private ObservableCollection<WorkOrderNoteViewModel> _workOrderNoteCollection;

        public ViewWorkOrderNotesViewModel()
            : base(typeof(ViewWorkOrderNotesViewModel).Name)
        {
            CloseCommand = new DelegateCommand(CloseCommandExecute);

            InitializeData();

            EventManager.Subscribe<ApplicationInactiveEvent>(e =>
            {
                CloseCommandExecute();
            });

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // The hide event this class publishes returns here too, and the Show check filters
                // it out.
                if (e.Show && e.SmartPopupType == Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.ViewWorkOrderNotes)
                {
                    if (e is ShowShellRibbonMenuSmartPopupEventWithData<List<WorkOrderNoteDataContract>> viewWorkOrderNotesPopupArgs)
                    {
                        List<WorkOrderNoteDataContract> workOrderNotes = viewWorkOrderNotesPopupArgs.AdditionalData;
                        LoadData(workOrderNotes);
                    }
                }
            });
        }

        public ObservableCollection<WorkOrderNoteViewModel> WorkOrderNoteCollection
        {
            get { return _workOrderNoteCollection; }
            // The collection is replaced as a whole rather than edited, so this notification is
            // what refreshes the bound list.
            set { _workOrderNoteCollection = value; RaisePropertyChanged(() => WorkOrderNoteCollection); }
        }

        public DelegateCommand CloseCommand { get; private set; }

        private void CloseCommandExecute()
        {
            ClosePopup();
        }

        private void ClosePopup()
        {
            ShowShellRibbonMenuSmartPopupEvent popupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.ViewWorkOrderNotes
            };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(popupEvent);

            InitializeData();
        }

        private void InitializeData()
        {
            // Set to null rather than to an empty collection, so a closed popup holds no note view
            // models.
            WorkOrderNoteCollection = null;
        }

        private void LoadData(List<WorkOrderNoteDataContract> workOrderNotes)
        {
            // A null list leaves the current collection in place, which is null after a close,
            // while an empty list produces an empty collection.
            if (workOrderNotes == null) return;

            WorkOrderNoteCollection = new ObservableCollection<WorkOrderNoteViewModel>(
                    workOrderNotes.OrderBy((note) => note.CreationDate).Select((note) => new WorkOrderNoteViewModel(note))
                );
        }
    }
}
