/*
 * Wires a tile's open-popup command to an abstract handler in the base constructor and fixes the
 * category for every subclass. The command is built with Prism's DelegateCommand and no
 * can-execute delegate, so it is always enabled, and executing it runs the subclass override.
 * Every other member is abstract and supplied by each tile type.
 */
using System;
using Infrastructure.DataContract.Enum;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels.Resources;
using Pharmacy.Common;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Helpers;
using System.Windows;
using Pharmacy.DataContract.File;
using Infrastructure.Common.Extension;
using Pharmacy.Presentation.Converter;
using PharmacyPresentation = Pharmacy.Presentation;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// Shared shape of an Rx data-entry dashboard tile. Every tile reports the DataEntry
    /// category, and each subclass supplies patient, due date, counts, work order text, the blocked
    /// state and what opening the popup does.
    /// </summary>
    public abstract class RxDataEntryDashboardTileBaseViewModel : DashboardTileBaseViewModel
    {
        public RxDataEntryDashboardTileBaseViewModel(string name)
            : base(name)
        {
            // Binding the delegate here is safe for the subclass: the override only runs when the
            // command executes, which is after the subclass constructor has stored its data.
            OpenPopupCommand = new DelegateCommand(OpenPopupCommandExecute);
        }

        public override DashboardDisplay DashboardTileCategory
        {
            get
            {
                return DashboardDisplay.DataEntry;
            }
        }

        /// <summary>
        /// The private setter means only the constructor assigns the command, so views can bind to
        /// a value that never changes.
        /// </summary>
        public DelegateCommand OpenPopupCommand { get; private set; }

        public abstract string PatientFullName { get; }

        public abstract DateTime? DueDate { get; }

        /// <summary>
        /// Kept separate from DueDate so that each tile can format the date for the active culture;
        /// the tiles in this module return null when there is no date.
        /// </summary>
        public abstract string DueDateString { get; }

        public abstract bool IsOverdue { get; }

        public abstract int TaskCount { get; }

        public abstract string WorkOrderNumberList { get; }

        public abstract bool IsAllWorkOrderBlocked { get; }

        protected abstract void OpenPopupCommandExecute();
    }
}
