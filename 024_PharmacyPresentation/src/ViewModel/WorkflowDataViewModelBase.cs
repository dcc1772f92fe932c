using System;
using System.Windows;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.Workflow.Client.Interface;
using CommonServiceLocator;
using Unity;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.Workflow;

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

        /// <summary>
        /// The user context manager of the application, as the container holds it.
        /// </summary>
        protected Infrastructure.Client.Security.IUserContextManager UserContextManager
        {
            get { return Container.Resolve<Infrastructure.Client.Security.IUserContextManager>(); }
        }

        /// <summary>
        /// The context of the user logged on.
        /// </summary>
        protected IUserContext UserContext
        {
            get { return UserContextManager.Current; }
        }
    }
}
