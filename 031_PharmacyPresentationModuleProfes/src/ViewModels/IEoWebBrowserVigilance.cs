/*
 * Declares how a view model drives an embedded web browser: running scripts, showing, hiding and
 * creating its control.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    public interface IEoWebBrowserVigilance
    {
        void EvalScript(string script);
        void ShowBrowser();

        void HideBrowser();

        void ValidateCreateWebControl();
    }
}
