/*
 * Implements IPrompt without any user interaction. The message, warning and error calls do
 * nothing.
 */
namespace Pharmacy.Presentation.Module.Communications.Mvvm.DialogServices
{
    public class IntegratedPrompt : IPrompt
    {
        public void ShowMessage(object owner, string message)
        {

        }

        public void ShowWarning(object owner, string message)
        {

        }

        public void ShowError(object owner, string message)
        {

        }

        /// <summary>
        /// Both question methods answer yes at once by returning true.
        /// </summary>
        public bool? ShowQuestion(object owner, string message)
        {
            return true;
        }

        public bool ShowYesNoQuestion(object owner, string message)
        {
            return true;
        }
    }
}
