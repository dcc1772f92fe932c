/*
 * Exposes a TextDecorator to UI Automation as a Custom control with the fixed name
 * "TextDecorator". Its children are the base children plus peers for the icon and content parts
 * that exist. The content part yields the AutomatableContentPresenter's own peer through its
 * OnCreateAutomationPeer override. The object-icon part is not added here.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace Infrastructure.WPF.TextDecoratorControl {
    class TextDecoratorAutomationPeer : FrameworkElementAutomationPeer
    {
        public TextDecoratorAutomationPeer(FrameworkElement owner) : base(owner)
        {
            // Any owner other than a TextDecorator is rejected, so the Owner cast below cannot
            // fail.
            if (!(owner is TextDecorator))
                throw new ArgumentOutOfRangeException();
        }

        protected override string GetNameCore()
        {
            return "TextDecorator";
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        protected override List<AutomationPeer> GetChildrenCore()
        {
            // The base list can be null when there are no children, so an empty list is started
            // instead.
            var children = base.GetChildrenCore() ?? new List<AutomationPeer>();
            // Parts are null until the template is applied; then only base children are returned.
            AutomationPeer child = Owner.IconControl != null ? UIElementAutomationPeer.CreatePeerForElement(Owner.IconControl) : null;
            if (child != null)
            {
                children.Add(child);
            }

            child = Owner.ContentPresenter != null ? UIElementAutomationPeer.CreatePeerForElement(Owner.ContentPresenter) : null;
            if (child != null)
            {
                children.Add(child);
            }

            return children;
        }

        private TextDecorator Owner
        {
            get { return (TextDecorator)base.Owner; }
        }
    }
}
