/*
 * Holds one item view model per task of an original work order and reports whether there are none.
 * LoadData clears the existing collection in place, so bindings keep the same instance. It then
 * adds an item for each task in creation-date order and raises a change notification for IsEmpty,
 * which is computed and has no change notification of its own.
 */
using Pharmacy.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModel.Interface;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Pharmacy.Presentation.ViewModel
{
    public class OriginalWorkOrderViewModel : ContainerViewModel, IOriginalWorkOrderViewModel
    {
        private ObservableCollection<OriginalWorkOrderItemViewModel> _rxDataEntryTasks;

        public OriginalWorkOrderViewModel() : base(typeof(OriginalWorkOrderViewModel).Name)
        {
            RxDataEntryTasks = new ObservableCollection<OriginalWorkOrderItemViewModel>();
        }

        public ObservableCollection<OriginalWorkOrderItemViewModel> RxDataEntryTasks
        {
            get { return _rxDataEntryTasks; }
            set
            {
                _rxDataEntryTasks = value;
                RaisePropertyChanged(() => RxDataEntryTasks);
            }
        }

        public bool IsEmpty
        {
            get
            {
                // Null is checked because the public setter accepts any value.
                return RxDataEntryTasks == null || !RxDataEntryTasks.Any();
            }
        }

        public void LoadData(List<TaskItemDataContract> originalOrderTasks)
        {
            // Requires RxDataEntryTasks to be non-null; a null list argument just leaves the
            // collection empty.
            RxDataEntryTasks.Clear();
            if (originalOrderTasks != null)
            {
                // OrderBy is a stable sort, so tasks with equal creation dates keep their input
                // order.
                foreach (TaskItemDataContract task in originalOrderTasks.OrderBy(task =>task.CreationDate))
                {
                    RxDataEntryTasks.Add(new OriginalWorkOrderItemViewModel(task));
                }
            }
            RaisePropertyChanged(() => IsEmpty);
        }
    }
}
