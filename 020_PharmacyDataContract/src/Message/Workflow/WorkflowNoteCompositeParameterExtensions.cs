/*
 * Extension that works out which module a note workflow parameter belongs to, preferring the
 * existing note over the draft.
 */
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Message.Workflow
{
    public static class WorkflowNoteCompositeParameterExtensions
    {
        public static ModuleType GetModuleType(this WorkflowNoteCompositeParameter parameter)
        {
            if (parameter == null)
            {
                return ModuleType.None;
            }
            // The saved note wins over the draft: when both are set, the draft's source type is
            // ignored, and with neither set, or with a null parameter, None is returned.
            if (parameter.DataContract != null)
            {
                return parameter.DataContract.SourceType;
            }
            if (parameter.NoteDraft != null)
            {
                return parameter.NoteDraft.SourceType;
            }
            return ModuleType.None;
        }
    }
}
