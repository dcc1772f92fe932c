using Pharmacy.Presentation.Module.Communications.Models;

namespace Pharmacy.Presentation.Module.Communications.Utils
{
    /// <summary>
    /// The filter a folder applies to its messages.
    /// </summary>
    public static class MessageFilter
    {
        public enum MessageFilterEnum
        {
            All = 0,
            Fax = 1
        }

        /// <summary>
        /// All keeps every message; Fax keeps faxes only.
        /// </summary>
        public static bool EmailIsInclude(MessageFilterEnum filter, MessageAbstract message)
        {
            if (filter == MessageFilterEnum.Fax)
            {
                return message.IsFax;
            }

            return true;
        }
    }
}
