/*
 * Shows the notes of one care plan and lets the user sort them, add a note or print the plan.
 * RefreshView supplies the plan and its note list, which becomes Binding. It then raises a change
 * for every property and tells ParentCompositeViewModel whether a group is selected.
 * CarePlanNoteCollection builds a sorted view from Binding each time it is read, ordered by the
 * selected sort option. Adding a note publishes an event with the current plan, and printing sends
 * a care plan print request through the lazily created workflow controller and printing proxy.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM.Enum;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Formatter;
    using Infrastructure.DataContract.Helper;
    using Infrastructure.Workflow.Client;
    using Infrastructure.Workflow.Client.Enum;
    using Infrastructure.Workflow.Client.Interface.Printing;
    using Microsoft.Practices.Prism.Commands;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Printing;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
    using Pharmacy.Presentation.Module.Patient.Interface;
    using Pharmacy.Presentation.Module.Patient.PrismEvents;
    using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.Workflow;

    [System.ComponentModel.TypeConverter(typeof(ViewModelConverter<PatientCarePlanNoteGroupDetailViewModel, IPatientCarePlanNoteGroupDetailViewModel>))]
    public class PatientCarePlanNoteGroupDetailViewModel : ContainerViewModel<List<PatientCarePlanNoteItemViewModel>>, IPatientCarePlanNoteGroupDetailViewModel
    {
        #region Fields

        private string _carePlanName;

        /// <summary>
        /// Holds the view built by the last read of CarePlanNoteCollection. A sort option that has
        /// no case in that getter returns this previous view.
        /// </summary>
        protected ICollectionView _carePlanNoteCollection;

        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxyFactory;

        private CarePlanDataContract _carePlan;

        private CarePlanSortingOptions _selectedSortOption;

        #endregion

        #region Construction + Destruction

        public PatientCarePlanNoteGroupDetailViewModel(Func<IWorkflowClientController> workflowClientControllerFactory, Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory)
            : base(typeof(PatientCarePlanNoteGroupDetailViewModel).Name)
        {
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _printingWorkflowProxyFactory = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);

            AddCarePlanNoteCommand = new DelegateCommand(AddCarePlanNoteExecute);
            PrintCarePlanCommand = new DelegateCommand(PrintCarePlanExecute);

            // sort options
            SortOptionViewModels = new ObservableConcurrentCollection<EnumViewModel<CarePlanSortingOptions>>(EnumViewModel<CarePlanSortingOptions>.GetItems(EnumHelper<CarePlanSortingOptions>.GetValues()));
            // Assigned through the setter, so the change notifications for the sort and the note
            // view are raised when the value differs.
            SelectedSortOption = CarePlanSortingOptions.Chronological;
        }

        #endregion

        #region Methods

        /// <summary>
        /// A null carePlan gives a null CarePlanName, and a null list clears the view.
        /// ParentCompositeViewModel must already be set, because it is read at the end.
        /// </summary>
        public void RefreshView(CarePlanDataContract carePlan, List<PatientCarePlanNoteItemViewModel> patientCarePlanNoteItems)
        {
            Loading = true;

            _carePlan = carePlan;
            CarePlanName = carePlan?.Name;

            Binding = patientCarePlanNoteItems;

            Loading = false;

            // raise properties
            RaisePropertyChanged(String.Empty);

            // A group counts as selected whenever a note list was supplied, even an empty one.
            ParentCompositeViewModel.IsCarePlanNoteGroupSelected = Binding != null;
        }

        #endregion

        #region Properties

        public PatientCarePlanNoteCompositeViewModel ParentCompositeViewModel { get; set; }

        /// <summary>
        /// IsViewStateIdle is derived from ViewState, so every ViewState change raises it as well.
        /// </summary>
        public override ViewState ViewState
        {
            get
            {
                return base.ViewState;
            }
            set
            {
                base.ViewState = value;
                RaisePropertyChanged(() => IsViewStateIdle);
            }
        }

        public bool IsViewStateIdle
        {
            get
            {
                return ViewState == ViewState.Idle;
            }
        }

        /// <summary>
        /// The sort labels and the header title come from resources, so they are refreshed when the
        /// culture changes.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // refresh sort options
            EnumViewModel<CarePlanSortingOptions>.RefreshLocalization(SortOptionViewModels);

            RaisePropertyChanged(() => HeaderTitle);
        }

        public string CarePlanName
        {
            get
            {
                return _carePlanName;
            }
            set
            {
                _carePlanName = value;
                RaisePropertyChanged(() => CarePlanName);
            }
        }

        public string HeaderTitle
        {
            get
            {
                // The plan name is inserted into the localized format string; a null name formats
                // as empty.
                return String.Format(Resources.PatientCarePlanNoteGroupDetailViewModel.HeaderTitle, this.CarePlanName);
            }
        }

        /// <summary>
        /// Each read sorts Binding again by CreationDate and wraps the new sequence in its default
        /// view. For example, notes dated the 3rd, 1st and 2nd show as 1st, 2nd, 3rd under
        /// Chronological and as 3rd, 2nd, 1st under MostRecentToOldest.
        /// </summary>
        public ICollectionView CarePlanNoteCollection
        {
            get
            {
                if (Binding != null)
                {
                    switch (SelectedSortOption)
                    {
                        case CarePlanSortingOptions.Chronological:
                            _carePlanNoteCollection = CollectionViewSource.GetDefaultView(this.Binding.OrderBy(i => i.CreationDate));
                            break;
                        case CarePlanSortingOptions.MostRecentToOldest:
                            _carePlanNoteCollection = CollectionViewSource.GetDefaultView(this.Binding.OrderByDescending(i => i.CreationDate));
                            break;
                    }
                }
                else
                {
                    _carePlanNoteCollection = null;
                }

                return _carePlanNoteCollection;
            }
        }

        public DelegateCommand AddCarePlanNoteCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// The event carries whatever plan RefreshView last stored, which is null if it was given
        /// none.
        /// </summary>
        private void AddCarePlanNoteExecute()
        {
            // publish event
            CreateCarePlanNoteEvent createCarePlanNoteEvent = new CreateCarePlanNoteEvent()
            {
                CarePlan = _carePlan
            };

            EventManager.Publish(createCarePlanNoteEvent);
        }

        public DelegateCommand PrintCarePlanCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Needs an active patient and a stored plan, because both are read here. The printout uses
        /// the sort order currently selected on screen and prints one copy.
        /// </summary>
        private void PrintCarePlanExecute()
        {
            PrintingCarePlanParamDataContract printingCarePlanParamDataContract = new PrintingCarePlanParamDataContract
            {
                TemplateType = PrintingTemplateType.CarePlan,
                Patient = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId),
                CarePlanUniqueId = _carePlan.UniqueId,
                SortOrder = SelectedSortOption,
                NumberOfCopies = 1
            };

            PrintingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, printingCarePlanParamDataContract, false, true);
        }

        protected IWorkflowClientController WorkflowClientController
        {
            get
            {
                return _workflowClientControllerFactory.Value;
            }
        }

        protected IPrintingWorkflowProxy PrintingWorkflowProxy
        {
            get
            {
                return _printingWorkflowProxyFactory.Value;
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<CarePlanSortingOptions>> SortOptionViewModels { get; set; }

        /// <summary>
        /// Setting the current value again does nothing. Otherwise the note view is announced as
        /// changed, so bound lists read it again and get it re-sorted.
        /// </summary>
        public CarePlanSortingOptions SelectedSortOption
        {
            get
            {
                return _selectedSortOption;
            }
            set
            {
                if (value == _selectedSortOption)
                {
                    return;
                }

                _selectedSortOption = value;

                RaisePropertyChanged(() => SelectedSortOption);
                RaisePropertyChanged(() => CarePlanNoteCollection);
            }
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// Hyperlink handling is passed on to the parent composite, and its result is returned
        /// unchanged.
        /// </summary>
        public bool HyperlinkClicked(string url)
        {
            return ParentCompositeViewModel.HyperlinkClicked(url);
        }

        #endregion
    }
}
