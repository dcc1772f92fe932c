/*
 * Gives a ContentPresenter its own UI Automation peer, so automation clients see it as a control
 * element of Custom type named "AutomatableContentPresenter". TextDecorator looks up its
 * PART_ContentPresenter template part as this type.
 */
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace Infrastructure.WPF.TextDecoratorControl
{
    public class AutomatableContentPresenter: ContentPresenter
    {
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new AutomatableContentPresenterAutomationPeer(this);
        }
    }

    internal class AutomatableContentPresenterAutomationPeer : FrameworkElementAutomationPeer
    {
        public AutomatableContentPresenterAutomationPeer(ContentPresenter owner) : base(owner)
        {
        }

        /// <summary>
        /// The name is fixed and does not depend on the owner's content, so every instance reports
        /// the same name.
        /// </summary>
        protected override string GetNameCore()
        {
            const string name = "AutomatableContentPresenter";
            return name;
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        /// <summary>
        /// Returning true places the presenter in the control view of the automation tree, not only
        /// in the raw view.
        /// </summary>
        protected override bool IsControlElementCore()
        {
            return true;
        }
    }
}
