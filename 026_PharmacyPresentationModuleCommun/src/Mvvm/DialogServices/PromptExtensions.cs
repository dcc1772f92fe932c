/*
 * Adds ownerless overloads of each IPrompt method; each checks the service for null and then
 * passes a null owner, which MessageBoxPrompt shows without a parent window.
 */
using System;

namespace Pharmacy.Presentation.Module.Communications.Mvvm.DialogServices
{
    public static class PromptExtensions
    {
        public static void ShowMessage(this IPrompt service, string message)
        {
            // Fails early with ArgumentNullException naming the service instead of a
            // NullReferenceException from the call below.
            if (service == null) throw new ArgumentNullException("service");
            service.ShowMessage(null, message);
        }

        public static void ShowWarning(this IPrompt service, string message)
        {
            if (service == null) throw new ArgumentNullException("service");
            service.ShowWarning(null, message);
        }

        public static void ShowError(this IPrompt service, string message)
        {
            if (service == null) throw new ArgumentNullException("service");
            service.ShowError(null, message);
        }

        public static bool? ShowQuestion(this IPrompt service, string message)
        {
            if (service == null) throw new ArgumentNullException("service");
            // The nullable result is passed through unchanged, so null still means the question
            // was cancelled.
            return service.ShowQuestion(null, message);
        }

        public static bool ShowYesNoQuestion(this IPrompt service, string message)
        {
            if (service == null) throw new ArgumentNullException("service");
            return service.ShowYesNoQuestion(null, message);
        }
    }
}
