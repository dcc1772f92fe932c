/*
 * Holds shared short priority values on the same type as IWorkflowDefinition.WorkflowPriority;
 * they run 0, 1, 2, 5 and 10, and no name is given to 3, 4 or 6 to 9.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow
{
    public static class WorkflowConstant
    {
        public const short RunDirectlyPriority = 0;
        public const short HighestPriority = 1;
        public const short NormalPriority = 2;
        public const short LowerPriority = 5;
        public const short BatchPriority = 10;
    }
}
