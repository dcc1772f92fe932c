using System.Activities;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Server.Context;
using Infrastructure.Server.InputContextParameters;

namespace Infrastructure.Workflow
{
  /// <summary>
  /// This is the representation of the current context for the workflow execution.
  /// </summary>
  public class WorkflowCurrentContext : CurrentContext
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="WorkflowCurrentContext"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public WorkflowCurrentContext(NativeActivityContext context)
    {
      try
      {
        // The tenant extension is passed on even when it is null; only the user context is guarded.
        SetCurrentTenant(context.GetExtension<Tenant>());
        UserContextContainer uc = context.GetExtension<UserContextContainer>();
        if(uc != null)
          SetCurrentUserContext(uc.UserContext);

        object obj = null;
        IWorkflowContextParameter workflowContext = context.GetExtension<IWorkflowContextParameter>();
        // The parameter is looked up by the type name of InputContextParameter, so the host must
        // register it under that key.
        workflowContext?.TryGetValue(typeof(InputContextParameter).Name, out obj);
        // A missing value or one of another type leaves the input context parameter unset.
        if(obj is IInputContextParameter)
        {
          IInputContextParameter icp = obj as IInputContextParameter;
          SetCurrentInputContextParameter(icp);
        }
      }
      catch
      {
        Dispose();
        throw;
      }
    }
  }
}
