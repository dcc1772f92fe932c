using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Patient;
using Infrastructure.Client.Security;
using Infrastructure.Workflow.Client.Interface.Patient;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.Patient;

namespace Pharmacy.Presentation.Module.Patient.Proxy
{
	/// <summary>
	/// Client side of the update care plan note workflow (a note's delete and restore): starts it
	/// with the note, hands the server's request for the note to the screen, and saves or cancels
	/// it, as the create workflow's proxy does.
	/// </summary>
	public class UpdateCarePlanNoteWorkflowProxy : WorkflowSlaveEntityProxyBase, IUpdateCarePlanNoteWorkflowProxy
	{
		public UpdateCarePlanNoteWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
			: base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
		{
		}

		/// <summary>
		/// Starts the update of the note under the master workflow; the note and the automatic flag
		/// are the workflow's parameters.
		/// </summary>
		public void Update(CarePlanNoteDataContract carePlanNote, WorkflowMasterIdentifier workflowMasterIdentifier, bool autoUpdate, Action<IWorkflowDataContext> callback = null)
		{
			CreateWorkflow(WorkflowType.UpdateCarePlanNote, workflowMasterIdentifier, new List<WorkflowParameter>
			{
				new WorkflowParameter
				{
					Name = UpdateCarePlanNoteWorkflowDefinition.CarePlanNoteParameter,
					Value = carePlanNote
				},
				new WorkflowParameter
				{
					Name = UpdateCarePlanNoteWorkflowDefinition.AutomaticUpdateParameter,
					Value = autoUpdate
				}
			}, callback);
		}

		public override void InitializeCore()
		{
			AddRequest(GetCarePlanNoteDataContractRequest(), RequestCarePlanNoteDataContract);
			AddCompletedWithContextRequest();
			AddResponseRequest("Printing.Printing.PrintingQueueDataContract");
			base.InitializeCore();
		}

		/// <summary>
		/// Seeds the local context with the note passed to Update, wrapped as working data, so the
		/// screen has it when the server asks for it.
		/// </summary>
		protected override void BuildLocalContext(IWorkflowDataContext workflowDataContext, List<WorkflowParameter> parameters = null, List<WorkflowParameter> locals = null)
		{
			base.BuildLocalContext(workflowDataContext, parameters, locals);

			var carePlanNote = parameters?.SingleOrDefault(p => p.Name == UpdateCarePlanNoteWorkflowDefinition.CarePlanNoteParameter)?.Value as CarePlanNoteDataContract;

			if (carePlanNote != null)
			{
				workflowDataContext.TryAddRequestData(GetCarePlanNoteDataContractRequest(), new WorkingWorkflowDataContract<CarePlanNoteDataContract>(carePlanNote));
			}
		}

		public override void InitializeManageWorkflow(out WorkflowType workflowType, out Infrastructure.Workflow.Client.Enum.ViewState viewState)
		{
			workflowType = WorkflowType.UpdateCarePlanNote;
			viewState = Infrastructure.Workflow.Client.Enum.ViewState.Prescription;
		}

		public bool CanSaveCarePlanNote(IWorkflowDataContext workflowDataContext)
		{
			if (workflowDataContext == null)
				return false;

			var managingViewState = ManageWorkflow.Key.Equals(workflowDataContext.WorkflowType) ? ManageWorkflow.Value : Infrastructure.Workflow.Client.Enum.ViewState.Idle;

			// Saving is refused while a save is already running or no request is pending.
			if (workflowDataContext.RequestDataCount > 0 && managingViewState != Infrastructure.Workflow.Client.Enum.ViewState.Idle &&
			    managingViewState != Infrastructure.Workflow.Client.Enum.ViewState.Saving)
			{
				object carePlanNoteDataContract;
				workflowDataContext.TryGetRequestData(GetCarePlanNoteDataContractRequest(), out carePlanNoteDataContract);

				var carePlanNoteWorkflowDataContract = carePlanNoteDataContract as WorkingWorkflowDataContract<CarePlanNoteDataContract>;

				return (carePlanNoteWorkflowDataContract != null ? carePlanNoteWorkflowDataContract.DataContract : carePlanNoteDataContract as CarePlanNoteDataContract) != null;
			}

			return false;
		}

		public bool CanCancelCarePlanNote(IWorkflowDataContext workflowDataContext)
		{
			if (workflowDataContext == null || workflowDataContext.State == WorkflowState.Completed)
				return false;

			var managingViewState = ManageWorkflow.Key.Equals(workflowDataContext.WorkflowType) ? ManageWorkflow.Value : Infrastructure.Workflow.Client.Enum.ViewState.Idle;

			return (workflowDataContext.RequestDataCount > 0 && managingViewState != Infrastructure.Workflow.Client.Enum.ViewState.Idle &&
			        managingViewState != Infrastructure.Workflow.Client.Enum.ViewState.Saving);
		}

		public void SaveCarePlanNote(IWorkflowDataContext workflowDataContext)
		{
			workflowDataContext.SetData(GetCarePlanNoteDataContractRequest());

			RaiseOnRefreshState(workflowDataContext);
		}

		public void CancelCarePlanNote(IWorkflowDataContext workflowDataContext)
		{
			if (workflowDataContext.Cancel())
				RaiseOnRefreshState(null);
		}

		private void RequestCarePlanNoteDataContract(WorkflowRequestDataContract requestCarePlanNoteDataContract, IWorkflowDataContext workflowDataContext)
		{
			RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs(GetCarePlanNoteDataContractRequest(), requestCarePlanNoteDataContract, workflowDataContext));
			RaiseOnRefreshState(workflowDataContext);
		}

		/// <summary>
		/// Reports the updated note (the "UpdatedCarePlanNote" key, null if the server returned no
		/// data), then tells the care plan note list to reload.
		/// </summary>
		protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
		{
			RaiseOnRefreshState(workflowDataContext);
			object updatedCarePlanNote = null;
			if (workflowInstanceDataContract != null && workflowInstanceDataContract.Data != null)
				workflowInstanceDataContract.Data.TryGetValue(UpdateCarePlanNoteWorkflowDefinition.UpdateCarePlanNoteOutParameter, out updatedCarePlanNote);

			RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = updatedCarePlanNote }, workflowDataContext));
			CommonServiceLocator.ServiceLocator.Current.GetInstance<Infrastructure.WPF.PrismEvent.IEventManager>().Publish(new PrismEvents.CarePlanNoteListRefreshEvent());
		}

		public string GetCarePlanNoteDataContractRequest()
		{
			return UpdateCarePlanNoteWorkflowDefinition.CarePlanNoteDataContractRequest;
		}
	}
}
