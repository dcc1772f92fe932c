/*
 * A popup view model asks whether a recurring task item should be opened or deleted, either as one
 * occurrence or as the whole series. It becomes ready when a show event for the
 * RecurringTaskItemQuestion popup arrives carrying a tuple of task item and delete flag. It keeps
 * a clone of the item and refreshes the question and option texts. On Select it closes its popup
 * and picks an item for the chosen mode, then publishes either a delete event or a show event for
 * the task item editor. Select reads the stored item, so the show event has to arrive first.
 */
using System;
using System.Linq.Expressions;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using ViewModelResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.RecurringTaskItemQuestionViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class RecurringTaskItemQuestionViewModel : ContainerViewModel
	{
        /// <summary>
        /// The factory is wrapped in a Lazy, so the controller is only created on the first series
        /// selection.
        /// </summary>
        private readonly Lazy<IPatientDetailCompositeController> _patientDetailCompositeControllerFactory;

        private TaskItemDataContract _taskItem;
        private bool _isOccurrenceModeSelected;
	    private bool _isSeriesModeSelected;
        /// <summary>
        /// This comes from Item2 of the show event's data. It switches all three texts and decides
        /// what Select publishes.
        /// </summary>
        private bool _isDelete;


        public RecurringTaskItemQuestionViewModel(Func<IPatientDetailCompositeController> patientDetailCompositeControllerFactory) : 
            base(typeof(RecurringTaskItemQuestionViewModel).Name) 
		{  
            _patientDetailCompositeControllerFactory = new Lazy<IPatientDetailCompositeController>(patientDetailCompositeControllerFactory);

            SelectCommand = new DelegateCommand(SelectCommandExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

		    EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(HandleShowShellRibbonMenuSmartPopupEvent);
        }

	    public string Question
	    {
            // The Description fills the resource's format placeholder. Before any item is
            // received, the argument is null and string.Format renders it as empty.
            get { return string.Format(_isDelete ? ViewModelResources.DeleteRecurringItemQuestion : ViewModelResources.OpenRecurringItemQuestion,_taskItem?.Description); }
	    }

        

        public string OccurrenceModeText
	    {
            get { return _isDelete ? ViewModelResources.DeleteOccurrence : ViewModelResources.OpenOccurrence; }
        }

        public string SeriesModeText
	    {
	        get { return _isDelete ? ViewModelResources.DeleteSeries : ViewModelResources.OpenSeries; }
	    }

	    public bool IsOccurrenceModeSelected
	    {
	        get { return _isOccurrenceModeSelected; }
	        set
	        {
	            _isOccurrenceModeSelected = value;
                RaisePropertyChanged(() => IsOccurrenceModeSelected);
	        }
	    }

        public bool IsSeriesModeSelected
        {
            get { return _isSeriesModeSelected; }
            set
            {
                _isSeriesModeSelected = value;
                RaisePropertyChanged(() => IsSeriesModeSelected);
            }
        }

        public DelegateCommand SelectCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        private void SelectCommandExecute()
	    {
            ClosePopup();
	        TaskItemDataContract taskItem = null;
	        // In series mode the item is read again by UniqueId, and its PatientUniqueId is set to
	        // the active patient when there is one. In occurrence mode the stored clone is used
	        // unchanged.
	        if (IsSeriesModeSelected)
	        {
                taskItem = _patientDetailCompositeControllerFactory.Value.ReadPatientTaskItem(_taskItem.UniqueId);
                if (ViewModelFactory.ApplicationContext.ActivePatient != null)
                {
                    taskItem.PatientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient.UniqueId;
                }
	        }
	        else
	        {
                taskItem = _taskItem;
            }

            // A delete publishes only the delete event and returns early, so the editor popup is
            // not opened.
            if (_isDelete)
	        {
	            EventManager.Publish(new DeleteTaskItemEvent{ TaskItem = taskItem });
	            return;
	        }
	        var args = new ShowShellRibbonMenuSmartPopupEventWithData<TaskItemDataContract>()
	        {
	            Show = true,
	            SmartPopupType = ShellRibbonMenuSmartPopupType.TaskItemEditor,
	            AdditionalData = taskItem
	        };
	        EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(args);
        }

	    private void CancelCommandExecute()
	    {
            ClosePopup();
        }

	    private void ClosePopup()
	    {
            var args = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.RecurringTaskItemQuestion
            };
            EventManager.Publish(args);
        }

	    private void HandleShowShellRibbonMenuSmartPopupEvent(ShowShellRibbonMenuSmartPopupEvent e)
	    {
	        if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.RecurringTaskItemQuestion)
	        {
	            // Occurrence mode is preselected on every showing. The series flag is not reset
	            // here.
	            IsOccurrenceModeSelected = true;
	            // The as-cast yields null when the event is not the data subtype with this exact
	            // tuple type. The item, the delete flag and the texts then keep their values from
	            // the previous showing.
	            var additionalData = (e as ShowShellRibbonMenuSmartPopupEventWithData<Tuple<TaskItemDataContract, bool>>)?.AdditionalData;
                if (additionalData?.Item1 != null)
	            {
	                // The result of Clone is stored rather than the published instance.
	                _taskItem = (TaskItemDataContract)additionalData.Item1.Clone();
	                _isDelete = additionalData.Item2;
	                RaisePropertyChanged(() => Question);
                    RaisePropertyChanged(() => OccurrenceModeText);
                    RaisePropertyChanged(() => SeriesModeText);
                }
	        }
	    }
	}
}
