/*
 * Represents a history entry nested under a last-service tree item, and ties its state to that
 * parent. The constructor stores the parent and subscribes right away. From then on the parent's
 * collapse event drives this item's Collapsed flag, and the parent is handed this item. Checking
 * the item re-raises an ItemCheckedEvent carrying this item. Clearing compliance data can cascade
 * up to the parent, and the TorsaTro request is read from the parent rather than held here. Each
 * HOA calendar build resolves a fresh grid manager from the container.
 */
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Common;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Prescription.HoaGridControl;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.ViewModel;
using Unity;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    public class HistoryServiceTreeItemViewModel : ServiceTreeItemViewModel
    {
        #region Member
        /// <summary>
        /// Set once in the constructor and may be null; the members below that read it decide
        /// whether a null parent is tolerated.
        /// </summary>
        private readonly LastServiceTreeItemViewModel _parent;
        private IHoaGridManager _summaryHoaGridManager;
        #endregion Member

        #region Constructor
        public HistoryServiceTreeItemViewModel(LastServiceTreeItemViewModel parent, ICdmDataHandler cdmDataHandler) : base(typeof(HistoryServiceTreeItemViewModel).Name, cdmDataHandler)
        {
            _parent = parent;
            // Subscribing inside the constructor means collapse events from the parent reach the
            // item from the moment it exists.
            SubscribeHistoryServiceTreeItemEvents();
        }
        #endregion Constructor

        #region Method
        public void SubscribeHistoryServiceTreeItemEvents()
        {
            SubscribeServiceTreeItemEvents();
            // Without a parent only the base events are wired, so the item never follows a
            // collapse and is never handed to a parent.
            if (Parent == null)
                return;
            Subscribe<LastServiceTreeItemViewModelEvent.CollapseHistoryPrescription>(Parent, OnCollapseHistoryPrescription);
            Parent.SubscribeHistoryViewModel(this);
        }

        protected override void OnChecked(bool automaticSelection)
        {
            base.OnChecked(automaticSelection);
            // Runs after the base handling, so listeners see the item already in its checked
            // state.
            Raise(new HistoryServiceTreeItemViewModelEvent.ItemCheckedEvent(this));
        }

        public override void ClearTherapeuticComplianceData(bool originalIsNull)
        {
            base.ClearTherapeuticComplianceData(originalIsNull);
            // The clear cascades to the parent only when originalIsNull is false; with true, only
            // this item's data is cleared.
            if(!originalIsNull)
                Parent.ClearTherapeuticComplianceData(originalIsNull);
        }

        /// <summary>
        /// access to the parent
        /// </summary>
        public LastServiceTreeItemViewModel Parent => _parent;

        private void OnCollapseHistoryPrescription(LastServiceTreeItemViewModelEvent.CollapseHistoryPrescription collapseHistoryPrescriptionEvent)
        {
            // The event's argument is copied straight into Collapsed, so a true collapses and a
            // false expands this history item along with its parent.
            Collapsed = collapseHistoryPrescriptionEvent.Argument;
        }

        public override TorsaTroNewRequestRefillDataContract TorsaTroRequest
        {
            get
            {
                // A history item has no request of its own; with no parent this yields null.
                return Parent?.TorsaTroRequest;
            }
        }

        /// <summary>
        /// Access to the hoa for a history item
        /// </summary>
        public IHoaGridManager SummaryHoaGridManager
        {
            get
            {
                return _summaryHoaGridManager;
            }
        }

        /// <summary>
        /// Build a new HoaGridManager for the item from the service
        /// </summary>
        /// <param name="hoaCalendar"></param>
        protected override void BuildHoaGridManager(HoaCalendarDataContract hoaCalendar)
        {
            // Every build replaces the previous manager with a newly resolved instance, so no grid
            // state carries over between calendars.
            _summaryHoaGridManager = ViewModelFactory.ViewModelContainer.Resolve<IHoaGridManager>();
            
            if (_summaryHoaGridManager != null)
            {
                SummaryHoaGridManager.LoadFromHoaCalendarDataContract(hoaCalendar);
                // Notifies bindings only when a manager was resolved and loaded.
                RaisePropertyChanged(()=>SummaryHoaGridManager);
            }
            // The tooltip is enabled even if the container returned no manager.
            IsHoaTooltipEnabled = true;
        }
        #endregion Method
    }
}
