namespace Pharmacy.Presentation.Module.Communications.Mvvm.DialogServices
{
    /// <summary>
    /// Shows messages and asks questions to the user; the owner is the parent window or null.
    /// </summary>
    public interface IPrompt
    {
        void ShowMessage(object owner, string message);

        void ShowWarning(object owner, string message);

        void ShowError(object owner, string message);

        bool? ShowQuestion(object owner, string message);

        bool ShowYesNoQuestion(object owner, string message);
    }
}
