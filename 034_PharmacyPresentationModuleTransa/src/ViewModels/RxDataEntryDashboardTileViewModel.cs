/*
 * Presents one Rx data-entry dashboard entry. Names, due date, counts, blocked state and request
 * icons all come from extension methods on a RxDataEntryDashboardTileDataContract, with the icons
 * read from the contract's task types and statuses. Opening the tile publishes a show-popup event
 * that carries the contract, and the shell opens the RxDataEntry smart popup for it. A language
 * change re-raises the three strings that depend on culture or resources. Filtering can first drop
 * tiles that have no blocked work order, and then matches on names, work order numbers or the due
 * date.
 */
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Pharmacy.Common;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using System;
using System.Globalization;
using System.Linq;
using TaskItemType = Infrastructure.DataContract.Enum.TaskItemType;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class RxDataEntryDashboardTileViewModel : RxDataEntryDashboardTileBaseViewModel
    {
        private readonly RxDataEntryDashboardTileDataContract _rxDataEntryDashboardTile;

        public RxDataEntryDashboardTileViewModel(RxDataEntryDashboardTileDataContract rxDataEntryDashboardTile)
            : base(typeof(RxDataEntryDashboardTileViewModel).Name)
        {
            _rxDataEntryDashboardTile = rxDataEntryDashboardTile;
        }

        public override Guid ResponsibleUniqueId
        {
            get
            {
                // Unlike the refill tile, the responsible person here can differ from the patient,
                // which is why the search checks both names.
                return _rxDataEntryDashboardTile.ResponsibleUniqueId;
            }
        }

        public override string ResponsibleFullName
        {
            get
            {
                return _rxDataEntryDashboardTile.ResponsibleFullName();
            }
        }

        public override string PatientFullName
        {
            get
            {
                return _rxDataEntryDashboardTile.PatientFullName();
            }
        }

        public override DateTime? DueDate
        {
            get
            {
                return _rxDataEntryDashboardTile.DueDate();
            }
        }

        public override string DueDateString
        {
            get
            {
                if (DueDate == null)
                {
                    return null;
                }
                return DueDate.Value.GetLocalizedDateTime(LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local, true);
            }
        }

        public override bool IsOverdue
        {
            get
            {
                return _rxDataEntryDashboardTile.IsOverdue();
            }
        }

        public override int TaskCount
        {
            get
            {
                return _rxDataEntryDashboardTile.TaskCount();
            }
        }

        public override string WorkOrderNumberList
        {
            get
            {
                var workOrderNumbers = _rxDataEntryDashboardTile.WorkOrderNumberList();
                
                // If the list is null or empty, the result is an empty string rather than null.
                if (workOrderNumbers == null || !workOrderNumbers.Any())
                {
                    return string.Empty;
                }

                // Each number goes through the WorkOrderNumber resource format and is placed on
                // its own line; for example, numbers 12 and 34 give two formatted lines joined by
                // a newline.
                return string.Join(Environment.NewLine, workOrderNumbers.Select(n => string.Format(DashboardCompositeViewModel.WorkOrderNumber, n)));
            }
        }

        public bool IsAnyWorkOrderBlocked
        {
            get
            {
                // True when at least one work order is blocked; this drives the blocked-only
                // filter.
                return _rxDataEntryDashboardTile.BlockedWorkOrderCount() >= 1;
            }
        }

        public override bool IsAllWorkOrderBlocked
        {
            get
            {
                // This is a plain count comparison, so with zero work orders and zero blocked it
                // returns true (0 == 0).
                return _rxDataEntryDashboardTile.BlockedWorkOrderCount() == _rxDataEntryDashboardTile.WorkOrderCount();
            }
        }

        public string BlockedIconToolTip
        {
            get
            {
                // If every work order is blocked, a single work order gets the unique message and
                // more than one get the all-blocked message; every other case returns the
                // any-blocked message without checking the count.
                if (IsAllWorkOrderBlocked)
                {
                    // If all part are blocked and only one part is in the workorder, so use the unique part blocked message
                    if (_rxDataEntryDashboardTile.WorkOrderCount() == 1)
                    {
                        return DashboardCompositeViewModel.UniqueWorkOrderBlocked;
                    }
                    return DashboardCompositeViewModel.AllWorkOrderBlocked;
                }

                return DashboardCompositeViewModel.AnyWorkOrderBlocked;
            }
        }

        public bool IsTransferRequestVisible
        {
            get
            {
                // The icon shows when any task is a TransferRx, whatever its status.
                return _rxDataEntryDashboardTile.Tasks().Any(t => t.Type == TaskItemType.TransferRx);
            }
        }

        public bool IsNewRxRequestVisible
        {
            get
            {
                // The two request icons are exclusive; a transfer request takes precedence
                // over a new Rx request.
                if (IsTransferRequestVisible)
                {
                    return false;
                }

                return _rxDataEntryDashboardTile.Tasks().Any(t => t.Type == TaskItemType.NewRx);
            }
        }

        public bool HasPendingTransferRequest
        {
            get
            {
                // Pending means a started TransferRx task that has a non-empty completion note; a
                // transfer task without a note counts as neither pending nor ready.
                return _rxDataEntryDashboardTile.Tasks().Any(t => t.Type == TaskItemType.TransferRx && t.Status == TaskItemStatus.Started && !String.IsNullOrEmpty(t.CompletionNote));
            }
        }

        public bool HasReadyTransferRequest
        {
            get
            {
                // Ready uses the same test as pending, but for a task that is Completed rather
                // than Started.
                return _rxDataEntryDashboardTile.Tasks().Any(t => t.Type == TaskItemType.TransferRx && t.Status == TaskItemStatus.Completed && !String.IsNullOrEmpty(t.CompletionNote));
            }
        }

        public bool HasRenewInProgressRequest
        {
            get
            {
                // Only RenewRx tasks still in the Started status count.
                return _rxDataEntryDashboardTile.Tasks().Any(t => t.Type == TaskItemType.RenewRx && t.Status == TaskItemStatus.Started);
            }
        }

        public bool HasIvrSource
        {
            // True when any work order came from the TorsaTroIvr source.
            get { return _rxDataEntryDashboardTile.WorkOrders().Any(wo => wo.Source == WorkOrderSource.TorsaTroIvr); }
        }

        protected override void OpenPopupCommandExecute()
        {
            // The generic event is held in a base-typed variable, and its AdditionalData wraps the
            // tile's contract so the popup can load the same data.
            ShowShellRibbonMenuSmartPopupEvent eventArgs = new ShowShellRibbonMenuSmartPopupEventWithData<RxDataEntryDashboardTilePopupAdditionalData>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.RxDataEntry,
                AdditionalData = new RxDataEntryDashboardTilePopupAdditionalData(_rxDataEntryDashboardTile)
            };

            // Subscribers to this event open the popup; the tile does not open it directly.
            EventManager.Publish(eventArgs);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Due date formatting, the work order resource format and the tooltip resources all
            // depend on the language, so each of them is raised again.
            RaisePropertyChanged(() => DueDateString);
            RaisePropertyChanged(() => WorkOrderNumberList);
            RaisePropertyChanged(() => BlockedIconToolTip);
        }

        public override bool Filter(string criteria, bool showOnlyBlockedWorkOrders)
        {
            // If requested, filter on blocked work orders
            if (showOnlyBlockedWorkOrders && !IsAnyWorkOrderBlocked)
            {
                return false;
            }

            // Blank criteria match every tile that passed the blocked check.
            return string.IsNullOrWhiteSpace(criteria) || ContainSearchCriteria(criteria);
        }

        private bool ContainSearchCriteria(string criteria)
        {
            // Try to parse to work order number
            long criteriaAsLong;
            var splitCriteria = criteria.Split(' ');

            // A one-word search tries, in order, the two names as substrings, then an exact work
            // order number, then a due date; multi-word searches only check names.
            if (splitCriteria.Length == 1)
            {
                // Simple search criteria
                if (ResponsibleFullName.IndexOf(criteria, StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    return true;
                }

                if (PatientFullName.IndexOf(criteria, StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    return true;
                }
            }
            else
            {
                // All parts of the search criteria must match a part of at least one property
                if (splitCriteria.All(namePart => ResponsibleFullName.IndexOf(namePart, StringComparison.InvariantCultureIgnoreCase) != -1))
                {
                    return true;
                }
                if (splitCriteria.All(namePart => PatientFullName.IndexOf(namePart, StringComparison.InvariantCultureIgnoreCase) != -1))
                {
                    return true;
                }
                return false;
            }

            // The number must equal a work order number exactly; "123" matches work order 123 but
            // not 1234, although it can still match as a substring of a name above.
            if (long.TryParse(criteria, out criteriaAsLong))
            {
                if (_rxDataEntryDashboardTile.WorkOrderNumberList().Any(n => n == criteriaAsLong))
                {
                    return true;
                }
            }

            // Try to parse due date
            DateTime dateTimeCriteria;
            // Only the calendar day is compared, and a tile with no due date never matches here.
            if (DateTime.TryParse(criteria, out dateTimeCriteria))
            {
                if (DueDate != null)
                {
                    if (dateTimeCriteria.Date == DueDate.Value.Date)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
