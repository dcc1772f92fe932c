using System;
using System.Windows;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Extension;
using Infrastructure.Extension;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Logic;
using CommonServiceLocator;
using Unity;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Extension;
using Pharmacy.DataContract.Logic;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ExtendedProperties;
using Pharmacy.Presentation.Library.Extension;
using Pharmacy.Presentation.Library.View.Controland.Controller;
using Pharmacy.Presentation.Library.View.Controland.ViewBinding;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.Service;
using Pharmacy.Presentation.View.Dashboard.Helper;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Workflow.Interface;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Base for dashboard rows that belong to one workflow instance; the collection looks rows up,
    /// selects and removes them only by this id.
    /// </summary>
    public abstract class WorkflowDataViewModelBase : BaseViewModel
    {
        /// <summary>
        /// Set only by derived types, so the collection can treat the id as fixed once a row has
        /// been added.
        /// </summary>
        public Guid WorkflowInstanceId { get; protected set; }
    }
}
