namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Pharmacy.Presentation.Container;
    using Infrastructure.Workflow.Client;
    using Infrastructure.Workflow.Client.Interface;
    using Infrastructure.DataContract.Workflow;
    using Infrastructure.DataContract.Workflow.Enums;
    using Infrastructure.DataContract.Enum;

    /// <summary>
    /// Base DashboardTile view model used in the worklfows related to tasks
    /// </summary>
    public abstract class DashboardTileBaseViewModel : ContainerViewModel
    {
        private string _responsibleLockStatusTooltip;

        /// <summary>
        /// Gets the responsible unique id.
        /// </summary>
        /// <value>
        /// The responsible unique id.
        /// </value>
        public abstract Guid ResponsibleUniqueId { get; }

        /// <summary>
        /// Gets the full name of the responsible.
        /// </summary>
        /// <value>
        /// The full name of the responsible.
        /// </value>
        public abstract string ResponsibleFullName { get; }

        /// <summary>
        /// Gets the DashboardTile category.
        /// </summary>
        /// <value>
        /// The DashboardTile category.
        /// </value>
        public abstract DashboardDisplay DashboardTileCategory { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is important (highlighted in the dashboard).
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is important; otherwise, <c>false</c>.
        /// </value>
        public bool IsImportant
        {
            get
            {
                // The configuration value is a flags combination of the categories the user chose
                // to highlight. It is read again on every access, so a tile shows a cache update
                // only when the binding is refreshed.
                DashboardDisplay displayType = this.ViewModelFactory.ApplicationContext
                    .GetConfiguration<DashboardDisplay>(ConfigurationProperty.DashboardDisplay);

                // HasFlag is true when every bit of the category is set. A category of None would
                // always count as important.
                return displayType.HasFlag(this.DashboardTileCategory);
            }
        }

        /// <summary>
        /// Gets or sets the tooltip describing the lock held by the responsible.
        /// </summary>
        /// <value>
        /// The responsible lock status tooltip.
        /// </value>
        public string ResponsibleLockStatusTooltip
        {
            get
            {
                return this._responsibleLockStatusTooltip;
            }

            set
            {
                this._responsibleLockStatusTooltip = value;
                this.RaisePropertyChanged(() => this.ResponsibleLockStatusTooltip);
            }
        }

        /// <summary>
        /// Determines whether the specified Containner matchs the filtering criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <param name="showOnlyBlockedWorkOrders">Determine if we must show only blocked work orders.</param>
        /// <returns>
        /// True if the Containner matchs the filtering criteria
        /// </returns>
        public abstract bool Filter(string criteria, bool showOnlyBlockedWorkOrders);

        /// <summary>
        /// Initializes a new instance of the <see cref="DashboardTileBaseViewModel"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        protected DashboardTileBaseViewModel(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Uodates the status of the responsible  lock based on running or not workflow data contexts launched by him.
        /// </summary>
        /// <param name="workflows">The workflow data contexts.</param>
        public void UpdateResponsibleLockStatus(IEnumerable<IWorkflowDataContext> workflows)
        {
            // The tooltip is cleared first, so a responsible who no longer runs any workflow loses
            // the old lock text.
            this.ResponsibleLockStatusTooltip = null;
            if (workflows != null && workflows.Any())
            {
                // This keeps the workflows that carry this tile's responsible id as an additional
                // key. Tiles whose responsible id is new on each read never match.
                IEnumerable<IWorkflowDataContext> workflowLaunchedByUser = workflows.Where(i => i.AdditionnalKeys.IsExistingAdditionnalKey(this.ResponsibleUniqueId, AdditionnalKeyIdentifierType.ResponsibleUid));

                if (workflowLaunchedByUser.Any())
                {
                    // When the same responsible launched several workflows, only the first one's
                    // owner is shown.
                    this.ResponsibleLockStatusTooltip = workflowLaunchedByUser.First().FormatOwnerTooltip();
                }
            }
        }
    }
}
