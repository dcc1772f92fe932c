/*
 * Holds node settings: a workflow server name that falls back to localhost when blank, and an
 * identity generator created on first read and reused afterwards.
 */
using Infrastructure.Common.Identity;

namespace Infrastructure.Common.Node
{
    public class ApplicationNodeParameters
    {
        private IdentityGenerator _identityGenerator;

        public const string DefaultWorkflowServer = "localhost";

        public ApplicationNodeParameters(string workflowServer = (DefaultWorkflowServer))
        {
            // The default parameter value only covers an omitted argument, so this check also
            // turns an explicit null, empty or whitespace-only name into localhost.
            WorkflowServer = !string.IsNullOrWhiteSpace(workflowServer) ? workflowServer : DefaultWorkflowServer;
        }

        public string WorkflowServer { get; set; }

        public IdentityGenerator IdentityGenerator => _identityGenerator ?? (_identityGenerator = new IdentityGenerator(0, 0));
    }
}
