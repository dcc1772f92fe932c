/*
 * Extension methods that return a localized message from a ResourceManager as a StringDataContract
 * by delegating to StringDataContractHelper.GetLocalizedMessage. GetSentence is the same lookup
 * with no format arguments.
 */
using Infrastructure.DataContract.Helper;
using System.Resources;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common.Helpers
{
    public static class ResourceManagerExtensions
    {
        public static Infrastructure.DataContract.Common.StringDataContract GetSentence(this ResourceManager resourceManager, string key)
        {
            return (resourceManager).GetLocalizedMessage(key);
        }

        public static Infrastructure.DataContract.Common.StringDataContract GetLocalizedMessage(this ResourceManager resourceManager, string resourceName, params object[] args)
        {
            return StringDataContractHelper.GetLocalizedMessage(resourceManager, resourceName, args);
        }
    }
}
