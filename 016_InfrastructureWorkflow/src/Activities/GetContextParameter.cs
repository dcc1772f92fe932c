/*
 * Workflow activity that reads a value of type T from the IWorkflowContextParameter extension and
 * returns it through the required Data out-argument.
 */
using System.Activities;
using Infrastructure.Interface;
using Infrastructure.Workflow.Helper;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract;

namespace Infrastructure.Workflow.Activities
{
    public sealed class GetContextParameter<T> : CodeActivity
    {
        [RequiredArgument]
        public OutArgument<T> Data { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            // The read and the assignment run inside a ThreadHelper scope built from the workflow
            // instance id, and the scope is disposed afterwards.
            using (new ThreadHelper(context.GetWorkflowInstanceId()))
            {
                T data = context.GetExtension<IWorkflowContextParameter>().Get<T>();
                Data.Set(context, data);
            }
        }
    }
}
