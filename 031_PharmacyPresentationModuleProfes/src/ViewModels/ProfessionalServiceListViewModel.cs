using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Professional;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.PrismEvents;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using ItemSelectedEvent = Pharmacy.Presentation.Container.Event.PorfessionalService.ProfessionalServiceItemViewModelEvent.ProfessionalServiceSelectedEvent;
using ItemCheckedEvent = Pharmacy.Presentation.Container.Event.PorfessionalService.ProfessionalServiceItemViewModelEvent.ProfessionalServiceCheckedEvent;
using ProfessionalServiceSelectedEvent = Pharmacy.Presentation.PrismEvent.ProfessionalServiceSelectedEvent;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    /// <summary>
    /// The professional services of the active patient, newest first. The composite asks it to
    /// refresh, or to add or replace one service (NewService, UpdateService); selecting an item
    /// publishes the selected service, and the checked items answer GetSelectedClinicalServiceEvent.
    /// </summary>
    public class ProfessionalServiceListViewModel : ContainerViewModel, IProfessionalServiceListViewModel
    {
        #region Variables

        private readonly Lazy<IProfessionalServiceListController> _controller;
        private ProfessionalServiceItemViewModel _selectedItem;

        #endregion

        #region Constructor

        public ProfessionalServiceListViewModel(Func<IProfessionalServiceListController> controller)
            : base(typeof(ProfessionalServiceListViewModel).Name)
        {
            _controller = new Lazy<IProfessionalServiceListController>(controller);
            Items = new ObservableCollection<ProfessionalServiceItemViewModel>();

            EventManager.Subscribe<GetSelectedClinicalServiceEvent>(OnGetSelectedClinicalService);
            EventManager.Subscribe<ClearProfessionalServiceCompositeViewEvent>(OnClearProfessionalServiceCompositeView);
        }

        #endregion

        #region Properties

        public ObservableCollection<ProfessionalServiceItemViewModel> Items { get; private set; }

        public Guid LastRefreshedPatientUniqueId { get; private set; }

        public int SelectedClinicalServiceCount => Items.Count(i => i.IsChecked);

        #endregion

        #region Navigation

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Refresh:
                case NavigationRequestType.AddAndSort:
                    return true;
                default:
                    return base.IsNavigationTarget(requestType, parameterCollection);
            }
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Refresh:
                    Refresh();
                    return new NavigationResult(true, null);

                case NavigationRequestType.AddAndSort:
                    AddAndSort(GetParameter(parameterCollection, "NewService") ?? GetParameter(parameterCollection, "UpdateService"));
                    return new NavigationResult(true, null);

                default:
                    return base.OnNavigatedTo(requestType, parameterCollection);
            }
        }

        private static ProfessionalServiceDataContract GetParameter(ViewParameterCollection parameterCollection, string key)
        {
            object value;
            return parameterCollection != null && parameterCollection.TryGetValue(key, out value) ? value as ProfessionalServiceDataContract : null;
        }

        #endregion

        #region Load

        /// <summary>
        /// Reads the services of the active patient again; the selected service stays selected.
        /// </summary>
        private void Refresh()
        {
            var patient = ViewModelFactory.ApplicationContext.ActivePatient;
            if (patient == null)
            {
                Items.Clear();
                LastRefreshedPatientUniqueId = Guid.Empty;
                return;
            }

            LastRefreshedPatientUniqueId = patient.UniqueId;
            _controller.Value.GetProfessionalServices(
                new GetProfessionalServicesDataContract { PatientUniqueId = patient.UniqueId, IncludeNoteInfos = true },
                _selectedItem?.ProfessionalService,
                (services, selected) => Dispatcher.RunInUiThread(() => LoadItems(services, selected)));
        }

        private void LoadItems(IEnumerable<ProfessionalServiceDataContract> services, ProfessionalServiceDataContract selected)
        {
            Items.Clear();
            _selectedItem = null;
            foreach (var service in (services ?? Enumerable.Empty<ProfessionalServiceDataContract>()).OrderByDescending(s => s.ServiceDate))
            {
                var item = CreateItem(service);
                Items.Add(item);
                if (selected != null && service.UniqueId == selected.UniqueId)
                {
                    Select(item);
                }
            }
            RaisePropertyChanged(() => SelectedClinicalServiceCount);
        }

        /// <summary>
        /// Replaces the item of the same service, or adds it, and keeps the list newest first.
        /// </summary>
        private void AddAndSort(ProfessionalServiceDataContract service)
        {
            if (service == null)
            {
                return;
            }

            var item = Items.FirstOrDefault(i => i.ProfessionalService != null && i.ProfessionalService.UniqueId == service.UniqueId);
            if (item != null)
            {
                RequestNavigate(item, NavigationRequestType.Add, new ViewParameterCollection { { typeof(ProfessionalServiceDataContract).Name, service } });
                Items.Remove(item);
            }
            else
            {
                item = CreateItem(service);
            }

            var index = 0;
            while (index < Items.Count && Items[index].ProfessionalService.ServiceDate >= service.ServiceDate)
            {
                index++;
            }
            Items.Insert(index, item);
            Select(item);
        }

        private ProfessionalServiceItemViewModel CreateItem(ProfessionalServiceDataContract service)
        {
            var item = ViewModelFactory.GetViewModelFactory<ProfessionalServiceItemViewModel>();
            RequestNavigate(item, NavigationRequestType.Add, new ViewParameterCollection { { typeof(ProfessionalServiceDataContract).Name, service } });
            Subscribe<ItemSelectedEvent>(item, OnItemSelected);
            Subscribe<ItemCheckedEvent>(item, OnItemChecked);
            return item;
        }

        #endregion

        #region Selection

        private void Select(ProfessionalServiceItemViewModel item)
        {
            if (_selectedItem != null && _selectedItem != item)
            {
                RequestNavigate(_selectedItem, NavigationRequestType.NavigateFor, new ViewParameterCollection { { typeof(bool).Name, false } });
            }
            _selectedItem = item;
            RequestNavigate(item, NavigationRequestType.NavigateFor, new ViewParameterCollection { { typeof(bool).Name, true } });
        }

        private void OnItemSelected(ItemSelectedEvent e)
        {
            var item = Items.FirstOrDefault(i => i.ProfessionalService == e.Argument);
            if (item != null)
            {
                Select(item);
            }
            EventManager.Publish(new ProfessionalServiceSelectedEvent { ProfessionalService = e.Argument });
        }

        private void OnItemChecked(ItemCheckedEvent e)
        {
            RaisePropertyChanged(() => SelectedClinicalServiceCount);
        }

        /// <summary>
        /// Answers with the checked services (deleted ones only when asked); the checks are cleared
        /// unless the caller keeps them.
        /// </summary>
        private void OnGetSelectedClinicalService(GetSelectedClinicalServiceEvent e)
        {
            var checkedItems = Items.Where(i => i.IsChecked && (e.IncludedDeleted || !i.IsDeleted)).ToList();
            e.ClinicalServices = checkedItems.Select(i => i.ProfessionalService).ToList();

            if (!e.UnclearSelections)
            {
                checkedItems.ForEach(i => i.IsChecked = false);
            }
        }

        private void OnClearProfessionalServiceCompositeView(ClearProfessionalServiceCompositeViewEvent e)
        {
            if (e.KeepSelections)
            {
                return;
            }

            if (_selectedItem != null)
            {
                RequestNavigate(_selectedItem, NavigationRequestType.NavigateFor, new ViewParameterCollection { { typeof(bool).Name, false } });
                _selectedItem = null;
            }
        }

        #endregion
    }
}
