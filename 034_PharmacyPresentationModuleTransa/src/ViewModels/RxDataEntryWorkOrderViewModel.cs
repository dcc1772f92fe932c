/*
 * Builds the view-model tree for one work order in Rx data entry. LoadData must run before
 * anything else: it stores the parent, creates the basic-info view model and splits the work
 * order's tasks by type into refill, renew, new and transfer item view models. Each item gets only
 * the AR details tied to its task, and AR details with no task become pharmacist-addition view
 * models. Checking the work order pushes the state down to new, transfer and renew items and
 * notifies the parent. Child items reach the same parent notification through a callback.
 * Selection and validity are worked out on demand from the child collections.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.Prism.Events;
using Unity;
using Unity.Injection;
using Unity.Resolution;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.ViewModel.Interface;
using Infrastructure.DataContract.Enum;
using TaskItemType = Pharmacy.DataContract.TaskItem.TaskItemType;
using Microsoft.Practices.ObjectBuilder2;
using Pharmacy.Presentation.Container;
using Pharmacy.DataContract.AR;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class RxDataEntryWorkOrderViewModel : ContainerViewModel
    {
        /// <summary>
        /// Set by LoadData and notified on every check change and every child callback, so
        /// IsChecked cannot be set before LoadData has run.
        /// </summary>
        private IRxDataEntryWorkOrderViewModelParent _parent;
        /// <summary>
        /// Fixed per LoadData call; it drives IsCheckedVisible, the starting IsChecked value and
        /// the mode each task item is loaded with.
        /// </summary>
        private bool _isDataEntryMode;
        /// <summary>
        /// Null until LoadData creates the lazy wrapper from GetViewModelFactory.
        /// </summary>
        private Lazy<IWorkOrderBasicInfoViewModel> _workOrderBasicInfoViewModel;
        private bool _isChecked;
        private bool _asInitialFocused;
        private ObservableCollection<RxDataEntryRefillRxViewModel> _refills;
        private ObservableCollection<RxDataEntryNewRxViewModel> _newRxs;
        private ObservableCollection<RxDataEntryTransferRxViewModel> _transferRxs;
        private ObservableCollection<RxDataEntryRenewRxViewModel> _renewRxs;
        private ObservableCollection<RxDataEntryPharmacistAdditionViewModel> _pharmacistAddition;

        /// <summary>
        /// Reading this before LoadData fails because the lazy wrapper does not exist yet; the
        /// first read resolves the instance.
        /// </summary>
        public IWorkOrderBasicInfoViewModel WorkOrderBasicInfoViewModel
        {
            get
            {
                return _workOrderBasicInfoViewModel.Value;
            }
        }

        public RxDataEntryWorkOrderViewModel()
            : base(typeof(RxDataEntryWorkOrderViewModel).Name)
        {

        }

        /// <summary>
        /// Order matters here: IsChecked is set last so that its setter finds the child collections
        /// filled and can pass the state on to them.
        /// </summary>
        public void LoadData(IRxDataEntryWorkOrderViewModelParent parent, IWorkOrderBasicInfoViewModelParent workOrderBasicInfoViewModelParent,
            RxDataEntryWorkOrderDataContract rxDataEntryWorkOrder, bool isDataEntryMode)
        {
            _parent = parent;
            _isDataEntryMode = isDataEntryMode;

            // The override makes the container inject the given parent into the basic-info view
            // model instead of resolving one on its own.
            _workOrderBasicInfoViewModel = GetViewModelFactory<IWorkOrderBasicInfoViewModel>(true, new DependencyOverride<IWorkOrderBasicInfoViewModelParent>(
                new InjectionParameter<IWorkOrderBasicInfoViewModelParent>(workOrderBasicInfoViewModelParent)));

            // Reading the property here forces the lazy resolution, and initial focus is then
            // switched off for the basic-info part.
            WorkOrderBasicInfoViewModel.LoadData(rxDataEntryWorkOrder.WorkOrder, null);
            WorkOrderBasicInfoViewModel.SetInitialFocus = false;

            // Each refill task is resolved from the container with two overrides: the task itself,
            // and the AR details whose TaskItem has the same UniqueId. Other task types are picked
            // up by the blocks below, and a type matched by none of the four filters gets no view
            // model.
            Refills = new ObservableCollection<RxDataEntryRefillRxViewModel>(
                    rxDataEntryWorkOrder.Tasks.Where(ti => ti.Type == TaskItemType.RefillRx)
                    .Select(ti => ViewModelFactory.ViewModelContainer.Resolve<RxDataEntryRefillRxViewModel>(new DependencyOverride<TaskItemDataContract>(ti),
                    new DependencyOverride<List<ARDetailDataContract>>(GetTaskARDetails(ti.UniqueId, rxDataEntryWorkOrder))))
            );
            // Each item receives RaiseCanExecuteChangedCallback, so when an item invokes it the
            // parent gets a work-order selection change.
            Refills.ForEach(i => i.LoadData(RaiseCanExecuteChangedCallback, isDataEntryMode));

            RenewRxs = new ObservableCollection<RxDataEntryRenewRxViewModel>(
                rxDataEntryWorkOrder.Tasks.Where(ti => ti.Type == TaskItemType.RenewRx)
                .Select(ti => ViewModelFactory.ViewModelContainer.Resolve<RxDataEntryRenewRxViewModel>(new DependencyOverride<TaskItemDataContract>(ti),
                new DependencyOverride<List<ARDetailDataContract>>(GetTaskARDetails(ti.UniqueId, rxDataEntryWorkOrder))))
            );
            RenewRxs.ForEach(i => i.LoadData(RaiseCanExecuteChangedCallback, isDataEntryMode));

            NewRxs = new ObservableCollection<RxDataEntryNewRxViewModel>(
                  rxDataEntryWorkOrder.Tasks.Where(ti => ti.Type == TaskItemType.NewRx)
                  .Select(ti => ViewModelFactory.ViewModelContainer.Resolve<RxDataEntryNewRxViewModel>(new DependencyOverride<TaskItemDataContract>(ti),
                  new DependencyOverride<List<ARDetailDataContract>>(GetTaskARDetails(ti.UniqueId, rxDataEntryWorkOrder))))
              );
            NewRxs.ForEach(i => i.LoadData(RaiseCanExecuteChangedCallback, isDataEntryMode));

            TransferRxs = new ObservableCollection<RxDataEntryTransferRxViewModel>(
                rxDataEntryWorkOrder.Tasks.Where(ti => ti.Type == TaskItemType.TransferRx)
                .Select(ti => ViewModelFactory.ViewModelContainer.Resolve<RxDataEntryTransferRxViewModel>(new DependencyOverride<TaskItemDataContract>(ti),
                new DependencyOverride<List<ARDetailDataContract>>(GetTaskARDetails(ti.UniqueId, rxDataEntryWorkOrder))))
            );
            TransferRxs.ForEach(i => i.LoadData(RaiseCanExecuteChangedCallback, isDataEntryMode));

            // Details without a task belong to the work order as a whole, and a null ARDetails
            // falls back to an empty list. Example: A (task T1), B (task T2) and C (no task) give
            // T1 the list [A], T2 the list [B], and one pharmacist addition for C.
            var details = rxDataEntryWorkOrder?.ARDetails?.Where(d => d.TaskItem == null) ?? new List<ARDetailDataContract>();
            // Unlike the task items, pharmacist additions get no LoadData call, callback or mode.
            PharmacistAdditions = new ObservableCollection<RxDataEntryPharmacistAdditionViewModel> (
                details.Select(d => ViewModelFactory.ViewModelContainer.Resolve<RxDataEntryPharmacistAdditionViewModel>(new DependencyOverride<ARDetailDataContract>(d))));

            // In data-entry mode the work order starts checked, and this assignment also notifies
            // the parent once.
            IsChecked = isDataEntryMode;
        }

        /// <summary>
        /// Builds a new list on each call holding only the details whose TaskItem matches the id.
        /// Details with a null TaskItem are skipped, and a missing ARDetails gives an empty list
        /// rather than null.
        /// </summary>
        private List<ARDetailDataContract> GetTaskARDetails(Guid taskItemUniqueId, RxDataEntryWorkOrderDataContract rxDataEntryWorkOrder)
        {
            List<ARDetailDataContract> details = new List<ARDetailDataContract>();
            if (rxDataEntryWorkOrder?.ARDetails != null)
            {
                details.AddRange(rxDataEntryWorkOrder.ARDetails.Where(d => d.TaskItem != null && d.TaskItem.UniqueId == taskItemUniqueId));
            }
            return details;
        }

        /// <summary>
        /// The value is copied to new, transfer and renew items as IsWorkOrderChecked. Refills and
        /// pharmacist additions are left untouched.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
                if(NewRxs != null)
                {
                    foreach(var newRx in NewRxs)
                    {
                        newRx.IsWorkOrderChecked = value;
                    }
                }
                if (TransferRxs != null)
                {
                    foreach (var transferRx in TransferRxs)
                    {
                        transferRx.IsWorkOrderChecked = value;
                    }
                }
                if (RenewRxs != null)
                {
                    foreach (var renewRx in RenewRxs)
                    {
                        renewRx.IsWorkOrderChecked = value;
                    }
                }
                // The parent is told on every set, even when the value is unchanged, since nothing
                // compares it to the old value first.
                _parent.WorkOrderSelectionChanged();
            }
        }

        public bool AsInitialFocused
        {
            get
            {
                return _asInitialFocused;
            }
            set
            {
                _asInitialFocused = value;
                RaisePropertyChanged(() => AsInitialFocused);
            }
        }

        /// <summary>
        /// Shown only in data-entry mode, the same mode in which IsChecked starts true.
        /// </summary>
        public bool IsCheckedVisible
        {
            get
            {
                return _isDataEntryMode;
            }
        }

        /// <summary>
        /// Searches refills, then renew, then new, then transfer, and returns the first selected
        /// item it finds, so an earlier collection wins. Example: a selected renew item and a
        /// selected new item yield the renew item. Null collections count as having no selection.
        /// </summary>
        public RxDataEntryItemBaseViewModel ItemSelected
        {
            get
            {
                if(Refills?.Any(item => item.IsItemSelected) == true)
                {
                    return Refills.FirstOrDefault(item => item.IsItemSelected);
                }
                if (RenewRxs?.Any(item => item.IsItemSelected) == true)
                {
                    return RenewRxs.First(item => item.IsItemSelected);
                }
                if (NewRxs?.Any(item => item.IsItemSelected) == true)
                {
                    return NewRxs.First(item => item.IsItemSelected);
                }
                if (TransferRxs?.Any(item => item.IsItemSelected) == true)
                {
                    return TransferRxs.First(item => item.IsItemSelected);
                }
                return null;
            }
        }

        public bool IsItemSelected
        {
            get
            {
                return ItemSelected != null;
            }
        }

        /// <summary>
        /// Only new and transfer items are validated. A null collection counts as valid and an
        /// empty one passes All. Example: all new items valid and TransferRxs null gives true,
        /// while any invalid new item gives false without the transfers being checked.
        /// </summary>
        public bool IsWorkOrderValid
        {
            get
            {
                if (NewRxs == null || NewRxs.All(i => i.IsValid))
                {
                    if (TransferRxs != null)
                    {
                        return TransferRxs.All(i => i.IsValid);
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// LoadData replaces the whole collection, and raising the change lets bound views pick up
        /// the new instance.
        /// </summary>
        public ObservableCollection<RxDataEntryRefillRxViewModel> Refills
        {
            get
            {
                return _refills;
            }
            set
            {
                _refills = value;
                RaisePropertyChanged(() => Refills);
            }
        }


        public ObservableCollection<RxDataEntryNewRxViewModel> NewRxs
        {
            get
            {
                return _newRxs;
            }
            set
            {
                _newRxs = value;
                RaisePropertyChanged(() => NewRxs);
            }
        }

        public ObservableCollection<RxDataEntryTransferRxViewModel> TransferRxs
        {
            get
            {
                return _transferRxs;
            }
            set
            {
                _transferRxs = value;
                RaisePropertyChanged(() => TransferRxs);
            }
        }

        public ObservableCollection<RxDataEntryRenewRxViewModel> RenewRxs
        {
            get
            {
                return _renewRxs;
            }
            set
            {
                _renewRxs = value;
                RaisePropertyChanged(() => RenewRxs);
            }
        }

        public ObservableCollection<RxDataEntryPharmacistAdditionViewModel> PharmacistAdditions
        {
            get
            {
                return _pharmacistAddition;
            }
            set
            {
                _pharmacistAddition = value;
                RaisePropertyChanged(() => PharmacistAdditions);
            }
        }

        /// <summary>
        /// Handed to every task item in LoadData; it forwards to the same parent notification that
        /// the IsChecked setter uses.
        /// </summary>
        private void RaiseCanExecuteChangedCallback()
        {
            _parent.WorkOrderSelectionChanged();
        }

    }
}
