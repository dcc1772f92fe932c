/*
 * Once loaded, the view puts keyboard focus on ApplyAllRequestedChangesCheckBox.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    ///     Interaction logic for UpdatePatientFilePhonesView.xaml
    /// </summary>
    public partial class UpdatePatientFilePhonesView : UserControl
    {
        public UpdatePatientFilePhonesView()
        {
            InitializeComponent();

            Loaded += (sender, args) =>
            {
                // The dispatcher defers Focus until after the Loaded handler returns, so the
                // checkbox takes focus once that handler is done.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    ApplyAllRequestedChangesCheckBox.Focus();
                }));
            };
        }
    }
}
