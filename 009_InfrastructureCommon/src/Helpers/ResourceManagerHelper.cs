/*
 * Looks up localized strings in the ValidationMessages resources for a given culture, and forwards
 * lookups in any other resource manager to StringDataContractHelper.
 */
using System.Globalization;
using System.Resources;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Helper;

namespace Infrastructure.Common.Helpers
{
    public class ResourceManagerHelper : IResourceManagerHelper
    {
        /// <summary>
        /// Falls back to the key itself when no resource set is found for the culture or the key
        /// has no entry; createIfNotExists and tryParents go straight to GetResourceSet.
        /// </summary>
        public string GetLocalizedMessage(CultureInfo culture, bool createIfNotExists, bool tryParents, string key)
        {
            var localizedMessage = key;
            ResourceSet temp = Resources.ValidationMessages.ResourceManager.GetResourceSet(culture, createIfNotExists, tryParents);

            if(temp != null && temp.GetObject(key) != null)
            {
                localizedMessage = (string)temp.GetObject(key);
            }
            return localizedMessage;
        }

        public StringDataContract GetResourceMessages(ResourceManager resourceManager, string key)
        {
            return StringDataContractHelper.GetLocalizedMessage(resourceManager, key);
        }
    }
}
