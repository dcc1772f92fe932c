using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace Infrastructure.WPF.TextDecoratorControl
{

    /// <summary>
    /// The purpose of this class is so that we can assign IDs to the elements we must automate,
    /// as the default behaviour sets their automationID the same as their name, which is not desirable
    /// @Link http://social.msdn.microsoft.com/Forums/vstudio/en-US/c18bcad8-2eed-4598-90f2-1c90a811264f/why-is-the-automationid-set-to-the-same-value-as-the-name
    /// </summary>
    public class AutomatableContentPresenter : ContentPresenter
    {
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new AutomatableContentPresenterAutomationPeer(this);
        }
    }

    /// <summary>
    /// Peer for AutomatableContentPresenter; it reports a fixed name so the presenter's automation
    /// name does not take over its automation id.
    /// </summary>
    class AutomatableContentPresenterAutomationPeer : FrameworkElementAutomationPeer
    {
        public AutomatableContentPresenterAutomationPeer(ContentPresenter owner) : base(owner) { }

        /// <summary>
        /// Always the same name, whatever the content, so tests cannot tell presenters apart by
        /// name.
        /// </summary>
        protected override string GetNameCore()
        {
            return "AutomatableContentPresenter";
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        /// <summary>
        /// Reporting a control element keeps the presenter in the control view of the automation
        /// tree, where tests look for it.
        /// </summary>
        protected override bool IsControlElementCore()
        {
            return true;
        }
    }
}
