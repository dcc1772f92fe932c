/*
 * Once loaded, the view moves keyboard focus to the next tab stop relative to
 * MedicalConditionsViewPortContentPanel.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    ///     Interaction logic for UpdatePatientFileMedicalConditionsView.xaml
    /// </summary>
    public partial class UpdatePatientFileMedicalConditionsView : UserControl
    {
        public UpdatePatientFileMedicalConditionsView()
        {
            InitializeComponent();

            Loaded += (sender, args) =>
            {
                // The move is queued on the dispatcher, so it runs after the Loaded handler
                // returns rather than during it.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    MedicalConditionsViewPortContentPanel.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }));
            };
        }
    }
}
