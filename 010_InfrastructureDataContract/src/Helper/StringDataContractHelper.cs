/*
 * Builds a bilingual StringDataContract from one resource key. It reads the French and English
 * strings from the same ResourceManager and formats each with the same arguments in its own
 * culture.
 */
using System;
using System.Resources;
using Infrastructure.DataContract.Common;

namespace Infrastructure.DataContract.Helper
{
    public static class StringDataContractHelper
    {
        public static StringDataContract GetLocalizedMessage(ResourceManager resourceManager, string resourceName, params object[] args)
        {
            string frenchMessage = resourceManager.GetString(resourceName, StringDataContract.FrenchCultureInfo);
            // Formatting runs only when the string was found and arguments were given, so a
            // missing key stays null. With no arguments, a message containing braces is left as
            // is. Too few arguments for its placeholders throws FormatException.
            if (!String.IsNullOrEmpty(frenchMessage) && args != null && args.Length > 0)
            {
                frenchMessage = String.Format(StringDataContract.FrenchCultureInfo, frenchMessage, args);
            }
            string englishMessage = resourceManager.GetString(resourceName, StringDataContract.EnglishCultureInfo);
            if (!String.IsNullOrEmpty(englishMessage) && args != null && args.Length > 0)
            {
                englishMessage = String.Format(StringDataContract.EnglishCultureInfo, englishMessage, args);
            }

            return new StringDataContract(englishMessage, frenchMessage);
        }
    }
}
