/*
 * Moves keyboard focus into the editor when it loads, by sending focus to its first focusable
 * element in tab order.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Views
{
    public partial class CompliancePackTemplateEditorView : UserControl 
    {
        #region constructors

        public CompliancePackTemplateEditorView()
        {
            this.InitializeComponent();

            this.Loaded += (sender, args) =>
            {
                // The focus move is queued on the dispatcher instead of run inside the Loaded
                // handler, so it only runs after that handler returns.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                }));
            };
        }
        #endregion
    }
}
