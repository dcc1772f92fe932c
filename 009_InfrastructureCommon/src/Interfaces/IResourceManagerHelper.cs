/*
 * Contract for localized text: one message by culture and key, with flags to create missing
 * resource sets and fall back to parent cultures, or all messages for a key.
 */
using System.Globalization;
using System.Resources;
using Infrastructure.DataContract.Common;

namespace Infrastructure.Common.Interfaces
{
    public interface IResourceManagerHelper
    {
        string GetLocalizedMessage(CultureInfo culture, bool createIfNotExists, bool tryParents, string key);
        StringDataContract GetResourceMessages(ResourceManager resourceManager, string key);
    }
}
