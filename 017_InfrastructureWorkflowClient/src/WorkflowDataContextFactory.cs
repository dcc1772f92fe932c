/*
 * Picks and runs the creation delegate that builds an IWorkflowDataContext for a workflow. A
 * five-slot static array holds one pair of delegates per context kind: one takes a WorkflowItem,
 * the other a WorkflowType plus a WorkflowInstanceDataContract. Register<T> writes a pair into the
 * slot chosen by T. The static constructor calls the five context classes'
 * RegisterWorkflowDataContext methods before any factory member is used. Both
 * CreateWorkflowDataContext overloads map a WorkflowType to a slot through GetActivator and invoke
 * the matching delegate.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using FunctionSlaveWorkflowItem = System.Func<Infrastructure.Workflow.Client.Interface.IWorkflowProxyBase, Infrastructure.DataContract.Workflow.WorkflowItem, Infrastructure.Workflow.Client.Interface.IWorkflowDataContext>;
using FunctionSlaveWorkflowType = System.Func<Infrastructure.Workflow.Client.Interface.IWorkflowProxyBase, Infrastructure.DataContract.Workflow.WorkflowType, Infrastructure.DataContract.Workflow.WorkflowInstanceDataContract, Infrastructure.Workflow.Client.Interface.IWorkflowDataContext>;

namespace Infrastructure.Workflow.Client
{
	internal sealed class WorkflowDataContextFactory
	{
		/// <summary>
		/// Indexed by the five constants below; an entry stays null until Register stores a pair at
		/// that index.
		/// </summary>
		private static readonly PairActivator<FunctionSlaveWorkflowItem, FunctionSlaveWorkflowType>[] Activators;

		private const int DefaultWorkflowDataContextIndex = 0;
		private const int MasterWorkflowDataContextIndex = 1;
		private const int ConsultWorkflowDataContextIndex = 2;
		private const int PatientConsultWorkflowDataContextIndex = 3;
		private const int GroupConsultWorkflowDataContextIndex = 4;

		/// <summary>
		/// Keeps both creation delegates for one context kind, so a single slot lookup serves both
		/// CreateWorkflowDataContext overloads.
		/// </summary>
		private class PairActivator<TFirstFunc, TSecondFunc>
		{
			public TFirstFunc WorkflowItem { get; private set; }
			public TSecondFunc WorkflowInstance { get; private set; }
			internal PairActivator(TFirstFunc first, TSecondFunc second)
			{
				WorkflowItem = first;
				WorkflowInstance = second;
			}
		}

		static WorkflowDataContextFactory()
		{
			Activators = new PairActivator<FunctionSlaveWorkflowItem, FunctionSlaveWorkflowType>[5];

			SlaveWorkflowDataContext.RegisterWorkflowDataContext();
			MasterWorkflowDataContext.RegisterWorkflowDataContext();
			ConsultationWorkflowDataContext.RegisterWorkflowDataContext();
			PatientConsultationWorkflowDataContext.RegisterWorkflowDataContext();
			GroupConsultationWorkflowDataContext.RegisterWorkflowDataContext();
		}

		/// <summary>
		/// The slot is chosen by exact type comparison, so a subclass of one of the four named
		/// types does not match it. Any other T, such as ConsultationWorkflowDataContext, lands in
		/// the consult slot. A later call for the same slot replaces the earlier pair.
		/// </summary>
		public static void Register<T>(FunctionSlaveWorkflowItem workflowItemActivator, FunctionSlaveWorkflowType workflowTypeActivator)
			where T : WorkflowDataContextBase
		{
			PairActivator<FunctionSlaveWorkflowItem, FunctionSlaveWorkflowType> pair = new PairActivator<FunctionSlaveWorkflowItem, FunctionSlaveWorkflowType>(workflowItemActivator, workflowTypeActivator);
			System.Type type = typeof(T);
			if (type == typeof(SlaveWorkflowDataContext))
			{
				Activators[DefaultWorkflowDataContextIndex] = pair;
				return;
			}
			if (type == typeof(MasterWorkflowDataContext))
			{
				Activators[MasterWorkflowDataContextIndex] = pair;
				return;
			}
			if (type == typeof(PatientConsultationWorkflowDataContext))
			{
				Activators[PatientConsultWorkflowDataContextIndex] = pair;
				return;
			}
			if (type == typeof(GroupConsultationWorkflowDataContext))
			{
				Activators[GroupConsultWorkflowDataContextIndex] = pair;
				return;
			}
			Activators[ConsultWorkflowDataContextIndex] = pair;
		}

		/// <summary>
		/// Two consult kinds share slot 2 and ten master-data kinds share slot 1. Every unlisted
		/// value, SlaveWorkflow included, falls back to slot 0; for example, ConsultationHospital
		/// returns Activators[2].
		/// </summary>
		private static PairActivator<FunctionSlaveWorkflowItem, FunctionSlaveWorkflowType> GetActivator(WorkflowType workflowType)
		{
			switch (workflowType)
			{
				case WorkflowType.ConsultPatient:
					return Activators[PatientConsultWorkflowDataContextIndex];
				case WorkflowType.ConsultPatientGroup:
					return Activators[GroupConsultWorkflowDataContextIndex];
				case WorkflowType.ConsultationClinicDepartment:
				case WorkflowType.ConsultationHospital:
					return Activators[ConsultWorkflowDataContextIndex];
				case WorkflowType.AcademicCourse:
				case WorkflowType.Patient:
				case WorkflowType.User:
				case WorkflowType.SupplyRequest:
				case WorkflowType.CustomerOrder:
				case WorkflowType.SupplierOrder:
				case WorkflowType.CustomerInvoice:
				case WorkflowType.SupplierInvoice:
				case WorkflowType.Asset:
				case WorkflowType.DBTask:
					return Activators[MasterWorkflowDataContextIndex];
			}
			return Activators[DefaultWorkflowDataContextIndex];
		}

		internal static IWorkflowDataContext CreateWorkflowDataContext(IWorkflowProxyBase workflowModuleProxy, WorkflowItem workflowInstance)
		{
			// A null item is treated as a slave workflow, so it reaches the default slot's
			// delegate, which then receives null as its item.
			WorkflowType workflowType = WorkflowType.SlaveWorkflow;
			if (workflowInstance != null)
			{
				workflowType = workflowInstance.Type;
			}
			PairActivator<FunctionSlaveWorkflowItem, FunctionSlaveWorkflowType> pa = GetActivator(workflowType);
			// Throws NullReferenceException if the chosen slot was never registered.
			return pa.WorkflowItem(workflowModuleProxy, workflowInstance);
		}

		internal static IWorkflowDataContext CreateWorkflowDataContext(IWorkflowProxyBase workflowModuleProxy, WorkflowType workflowType, WorkflowInstanceDataContract workflowInstance)
		{
			// The caller supplies the type here, so the slot is chosen even when workflowInstance
			// is null.
			PairActivator<FunctionSlaveWorkflowItem, FunctionSlaveWorkflowType> pa = GetActivator(workflowType);
			return pa.WorkflowInstance(workflowModuleProxy, workflowType, workflowInstance);
		}
	}
}
