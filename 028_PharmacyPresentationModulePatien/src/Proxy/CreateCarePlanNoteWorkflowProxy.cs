/*
 * Client-side proxy for a care plan note creation workflow. Create sets the note's patient id from
 * the master workflow key and starts the workflow with the note as a named parameter.
 * BuildLocalContext finds that parameter, wraps the note and stores it as request data under the
 * note key. The Can methods read that request data and the managed view state to decide whether
 * save and cancel are offered, while completion hands the created note on and publishes a
 * list-refresh event. The note key string is repeated in registration, context building, the save
 * check, save and GetCarePlanNoteDataContractRequest, so all of these must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Patient;
using Infrastructure.Client.Security;
using Infrastructure.Workflow.Client.Interface.Patient;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.Presentation.Module.Patient.Proxy
{
	public class CreateCarePlanNoteWorkflowProxy : WorkflowSlaveEntityProxyBase, ICreateCarePlanNoteWorkflowProxy
	{
		public CreateCarePlanNoteWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
			: base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
		{
		}

		public void Create(IMasterWorkflowDataContext workflowMaster, CarePlanNoteDataContract carePlanNote)
		{
			// Both carePlanNote and its CarePlan must be non-null, or the assignment below throws
			// a NullReferenceException before any workflow is created.
			KeyIdentifier workflowKey = workflowMaster.Key;
			carePlanNote.CarePlan.PatientUniqueId = (Guid)workflowKey;

			// The parameter name must match the one BuildLocalContext looks up, or the note never
			// reaches the request data.
			CreateWorkflow(WorkflowType.CreateCarePlanNote, workflowMaster.MasterIdentifier, new List<WorkflowParameter>
			{
				new WorkflowParameter
				{
					Name = "CarePlanNoteCreationParam",
					Value = carePlanNote
				}
			});
		}

		public override void InitializeCore()
		{
			// When the workflow asks for the note, the handler raises request-data initialization
			// and then a state refresh.
			AddRequest("Patient.CreateCarePlanNote.CarePlanNoteDataContract", RequestCarePlanNoteDataContract);
			AddCompletedWithContextRequest();
			// The printing queue key is registered only as a response request, with no local
			// handler.
			AddResponseRequest("Printing.Printing.PrintingQueueDataContract");
			base.InitializeCore();
		}

		protected override void BuildLocalContext(IWorkflowDataContext workflowDataContext, List<WorkflowParameter> parameters = null, List<WorkflowParameter> locals = null)
		{
			// The base context is built first, so the early returns below skip only the note step.
			base.BuildLocalContext(workflowDataContext, parameters, locals);

			if (parameters == null)
				return;

			// SingleOrDefault throws InvalidOperationException if two parameters share this name.
			WorkflowParameter carePlanNoteDataContractParameter = parameters.SingleOrDefault(p => p.Name == "CarePlanNoteCreationParam");

			if (carePlanNoteDataContractParameter == null)
				return;

			// A value of another type fails the as-cast and is ignored silently, leaving no note
			// request data.
			var carePlanNote = carePlanNoteDataContractParameter.Value as CarePlanNoteDataContract;

			if (carePlanNote != null)
			{
				// The note is wrapped here, and CanSaveCarePlanNote unwraps this same type.
				var carePlanNoteWorkflow = new WorkingWorkflowDataContract<CarePlanNoteDataContract>(carePlanNote);

				workflowDataContext.TryAddRequestData("Patient.CreateCarePlanNote.CarePlanNoteDataContract", carePlanNoteWorkflow);
			}
		}

		public override void InitializeManageWorkflow(out WorkflowType workflowType, out Infrastructure.Workflow.Client.Enum.ViewState viewState)
		{
			workflowType = WorkflowType.CreateCarePlanNote;
			viewState = Infrastructure.Workflow.Client.Enum.ViewState.Prescription;
		}

		public bool CanSaveCarePlanNote(IWorkflowDataContext workflowDataContext)
		{
			if (workflowDataContext == null)
				return false;

			// A context of any other workflow type counts as Idle, so the checks below return
			// false for it.
			var managingViewState = ManageWorkflow.Key.Equals(workflowDataContext.WorkflowType) ? ManageWorkflow.Value : Infrastructure.Workflow.Client.Enum.ViewState.Idle;

			// Save needs at least one request data item and a view state other than Idle or
			// Saving. Example: with one item and Prescription state, the note lookup decides the
			// result.
			if (workflowDataContext.RequestDataCount > 0 && managingViewState != Infrastructure.Workflow.Client.Enum.ViewState.Idle &&
			    managingViewState != Infrastructure.Workflow.Client.Enum.ViewState.Saving)
			{
				object carePlanNoteDataContract;
				workflowDataContext.TryGetRequestData("Patient.CreateCarePlanNote.CarePlanNoteDataContract", out carePlanNoteDataContract);
				if (carePlanNoteDataContract != null)
				{
					var employmentWorkflowDataContract = carePlanNoteDataContract as WorkingWorkflowDataContract<CarePlanNoteDataContract>;

					// Both a wrapped note, as BuildLocalContext stores it, and a raw note are
					// accepted. A wrapper whose DataContract is null still gives false.
					var employment = employmentWorkflowDataContract != null ? employmentWorkflowDataContract.DataContract : carePlanNoteDataContract as CarePlanNoteDataContract;

					if (employment != null)
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Unlike save, cancel ignores the note data, but it refuses a completed workflow.
		/// </summary>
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
			// SetData is called for the note key, and then state is refreshed for this same
			// context.
			workflowDataContext.SetData("Patient.CreateCarePlanNote.CarePlanNoteDataContract");

			RaiseOnRefreshState(workflowDataContext);
		}

		public void CancelCarePlanNote(IWorkflowDataContext workflowDataContext)
		{
			// State is refreshed only when Cancel returns true, and with a null context rather
			// than this one.
			if (workflowDataContext.Cancel())
				RaiseOnRefreshState(null);
		}

		private void RequestCarePlanNoteDataContract(WorkflowRequestDataContract requestCarePlanNoteDataContract, IWorkflowDataContext workflowDataContext)
		{
			RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Patient.CreateCarePlanNote.CarePlanNoteDataContract", requestCarePlanNoteDataContract, workflowDataContext));
			RaiseOnRefreshState(workflowDataContext);
		}

		/// <summary>
		/// Refreshes state first, then reports completion; the created note is read from the
		/// "CreatedCarePlanNote" key and is null if the server returned no data. The care plan note
		/// list is then told to reload on its next showing.
		/// </summary>
		protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
		{
			RaiseOnRefreshState(workflowDataContext);
			object updatedCarePlanNote = null;
			if (workflowInstanceDataContract != null && workflowInstanceDataContract.Data != null)
				workflowInstanceDataContract.Data.TryGetValue("CreatedCarePlanNote", out updatedCarePlanNote);

			RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = updatedCarePlanNote }, workflowDataContext));
			// The event manager comes from the global service locator, so the locator must be
			// configured before any workflow completes.
			CommonServiceLocator.ServiceLocator.Current.GetInstance<Infrastructure.WPF.PrismEvent.IEventManager>().Publish(new PrismEvents.CarePlanNoteListRefreshEvent());
		}
		
		/// <summary>
		/// This returns the same key registered in InitializeCore, so callers can look up the note
		/// request data.
		/// </summary>
		public string GetCarePlanNoteDataContractRequest()
		{
			return "Patient.CreateCarePlanNote.CarePlanNoteDataContract";
		}
    }
}
