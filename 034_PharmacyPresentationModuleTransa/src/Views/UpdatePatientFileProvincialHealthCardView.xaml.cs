/*
 * Once loaded, the view moves keyboard focus to the next tab stop relative to
 * ProvincialHealthCardViewPortContentPanel.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    ///     Interaction logic for UpdatePatientFileProvincialHealthCardView.xaml
    /// </summary>
    public partial class UpdatePatientFileProvincialHealthCardView : UserControl
    {
        public UpdatePatientFileProvincialHealthCardView()
        {
            InitializeComponent();

            Loaded += (sender, args) =>
            {
                // The move is queued on the dispatcher, so it runs after the Loaded handler
                // returns rather than during it.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Traversal starts from the panel rather than from the view itself, so it
                    // begins at the panel's place in tab order.
                    ProvincialHealthCardViewPortContentPanel.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }));
            };
        }
    }
}
