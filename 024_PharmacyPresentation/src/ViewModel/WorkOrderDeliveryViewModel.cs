/*
 * Edits the deliveries of a work order as a list of up to ten rows, each holding a carrier, a
 * tracking number and a note. Every row wraps a delivery data contract and writes edits straight
 * into it. Any property change on a row starts a cleanup in the parent. The cleanup removes blank
 * rows other than the last, appends a blank insert row while below the cap, and re-raises IsEmpty.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.ViewModel.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Pharmacy.Presentation.ViewModel;

#region WorkOrderDeliveryItemViewModel

public class WorkOrderDeliveryItemViewModel : ContainerViewModel
{
    /// <summary>
    /// Built on the first read of Carriers and reused afterwards.
    /// </summary>
    private Helpers.ObservableConcurrentCollection<EnumViewModel<DeliveryCarrier>> _carriers = null;
    private bool _isFocused;

    public WorkOrderDeliveryItemViewModel(WorkOrderDeliveryDataContract workOrderDelivery)
        : base(nameof(WorkOrderDeliveryItemViewModel))
    {
        WorkOrderDelivery = workOrderDelivery;
    }

    public WorkOrderDeliveryDataContract WorkOrderDelivery { get; }

    public Helpers.ObservableConcurrentCollection<EnumViewModel<DeliveryCarrier>> Carriers
    {
        get { return _carriers ?? (_carriers = EnumViewModel<DeliveryCarrier>.GetItems()); }
    }

    public DeliveryCarrier Carrier
    {
        get { return WorkOrderDelivery.Carrier; }
        set
        {
            // Setting an equal value raises nothing, so the parent's row cleanup does not run.
            if (WorkOrderDelivery.Carrier != value)
            {
                WorkOrderDelivery.Carrier = value;
                RaisePropertyChanged(() => Carrier);
            }
        }
    }

    public string TrackingNumber
    {
        get { return WorkOrderDelivery.TrackingNumber; }
        set
        {
            if (WorkOrderDelivery.TrackingNumber != value)
            {
                WorkOrderDelivery.TrackingNumber = value;
                RaisePropertyChanged(() => TrackingNumber);
            }
        }
    }

    public string Note
    {
        get { return WorkOrderDelivery.Note; }
        set
        {
            if (WorkOrderDelivery.Note != value)
            {
                WorkOrderDelivery.Note = value;
                RaisePropertyChanged(() => Note);
            }
        }
    }

    /// <summary>
    /// Changing focus also raises PropertyChanged, so it too re-enters the parent's row cleanup.
    /// </summary>
    public bool IsFocused
    {
        get { return _isFocused; }
        set
        {
            if (_isFocused != value)
            {
                _isFocused = value;
                RaisePropertyChanged(() => IsFocused);
            }
        }
    }
    /// <summary>
    /// Only the tracking number decides blankness. A row with just a carrier or a note still counts
    /// as blank.
    /// </summary>
    public bool IsEmptyLine()
    {
        return string.IsNullOrWhiteSpace(TrackingNumber);
    }
}

#endregion WorkOrderDeliveryItemViewModel

#region WorkOrderDeliveryViewModel

public class WorkOrderDeliveryViewModel : ContainerViewModel, IWorkOrderDeliveryViewModel
{
    /// <summary>
    /// The cap counts every row, including the blank insert row.
    /// </summary>
    private const int MaxItems = 10;
    private ObservableCollection<WorkOrderDeliveryItemViewModel> _workOrderDeliveryList = null;

    public WorkOrderDeliveryViewModel()
        : base(nameof(WorkOrderDeliveryViewModel))
    {
    }

    #region IsEmpty

    public bool IsEmpty
    {
        // A list that has not been loaded counts as empty. Otherwise the list is empty when no row
        // has a tracking number.
        get { return (WorkOrderDeliveryList != null) ? WorkOrderDeliveryList.All(d => d.IsEmptyLine()) : true; }
    }

    #endregion IsEmpty

    #region LoadData

    public void LoadData(List<WorkOrderDeliveryDataContract> workOrderDeliveryList)
    {
        ObservableCollection<WorkOrderDeliveryItemViewModel> workOrderDeliveryItemViewModels = new ObservableCollection<WorkOrderDeliveryItemViewModel>();

        if (workOrderDeliveryList != null)
        {
            foreach (var workOrderDelivery in workOrderDeliveryList)
            {
                workOrderDeliveryItemViewModels.Add(CreateWorkOrderDeliveryItemViewModel(workOrderDelivery));
            }
        }

        // For example, 3 deliveries give 4 rows, while exactly 10 give 10 rows with no insert row.
        // More than 10 are all kept and get no insert row.
        if (workOrderDeliveryItemViewModels.Count < MaxItems)
        {
            workOrderDeliveryItemViewModels.Add(CreateWorkOrderDeliveryItemInsertLine());
        }

        WorkOrderDeliveryList = workOrderDeliveryItemViewModels;

        // An empty property name tells bindings that every property may have changed.
        RaisePropertyChanged(string.Empty);
    }

    #endregion LoadData

    #region GetDataContracts

    public List<WorkOrderDeliveryDataContract> GetDataContracts()
    {
        if (WorkOrderDeliveryList is null)
        {
            // Null means LoadData never ran; a loaded list with no filled rows returns an empty
            // list instead.
            return null;
        }

        return WorkOrderDeliveryList
            .Where(d => !d.IsEmptyLine())
            .Select(d => d.WorkOrderDelivery)
            .ToList();
    }

    #endregion GetDataContracts

    #region WorkOrderDeliveryList

    public ObservableCollection<WorkOrderDeliveryItemViewModel> WorkOrderDeliveryList
    {
        get { return _workOrderDeliveryList; }
        set
        {
            _workOrderDeliveryList = value;
            RaisePropertyChanged(() => WorkOrderDeliveryList);
            RaisePropertyChanged(() => IsEmpty);
        }
    }

    #endregion WorkOrderDeliveryList

    #region Utilities

    private WorkOrderDeliveryItemViewModel CreateWorkOrderDeliveryItemInsertLine()
    {
        return CreateWorkOrderDeliveryItemViewModel(new WorkOrderDeliveryDataContract());
    }

    private WorkOrderDeliveryItemViewModel CreateWorkOrderDeliveryItemViewModel(WorkOrderDeliveryDataContract workOrderDelivery)
    {
        var workOrderDeliveryItemViewModel = new WorkOrderDeliveryItemViewModel(workOrderDelivery);
        // This subscription is what ties edits in each row to the parent's row cleanup.
        workOrderDeliveryItemViewModel.PropertyChanged += WorkOrderDeliveryItemViewModelPropertyChanged;

        return workOrderDeliveryItemViewModel;
    }

    private void WorkOrderDeliveryItemViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Removal runs before insertion, so at most one blank row ends up at the end.
        RemoveEmptyWorkOrderDeliveryLines();
        AddWorkOrderDeliveryInsertLine(isFocused: false);

        RaisePropertyChanged(() => IsEmpty);
    }

    private void RemoveEmptyWorkOrderDeliveryLines()
    {
        if (WorkOrderDeliveryList is null)
        {
            return;
        }

        bool itemsRemoved = false;
        bool lastLineRemoved;

        // remove all empty lines except the last empty line
        do
        {
            // Each pass removes the first blank row unless it is the last row. For example, [A,
            // blank, B, blank] becomes [A, B, blank], and the loop stops because the first blank
            // row is now the last one.
            var item = WorkOrderDeliveryList.FirstOrDefault(d => d.IsEmptyLine());
            lastLineRemoved = item is not null && item != WorkOrderDeliveryList.LastOrDefault();
            if (lastLineRemoved)
            {
                WorkOrderDeliveryList.Remove(item);
                itemsRemoved = true;
            }
        } while (lastLineRemoved);

        if (itemsRemoved)
        {
            var item = WorkOrderDeliveryList.LastOrDefault();
            if (item is not null)
            {
                // Setting false and then true forces a change notification even if the row already
                // had focus, which moves focus to the last row.
                item.IsFocused = false;
                item.IsFocused = true;
            }
        }
    }

    private void AddWorkOrderDeliveryInsertLine(bool isFocused)
    {
        if (WorkOrderDeliveryList is null)
        {
            return;
        }

        // At the cap no insert row is appended, so a full list has no blank row.
        if (WorkOrderDeliveryList.Count < MaxItems)
        {
            var lastItem = WorkOrderDeliveryList.LastOrDefault();
            if (lastItem is null || !lastItem.IsEmptyLine())
            {
                var item = CreateWorkOrderDeliveryItemInsertLine();
                WorkOrderDeliveryList.Add(item);
                // The row-change handler passes false, so an insert row added there does not take
                // focus.
                if (isFocused)
                {
                    item.IsFocused = true;
                }
            }
        }
    }

    #endregion Utilities
}
#endregion WorkOrderDeliveryViewModel
