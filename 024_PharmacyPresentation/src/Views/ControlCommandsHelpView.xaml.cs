/*
 * Help view that binds to its own view model and, once loaded, moves keyboard focus to the OK
 * button.
 */
using Pharmacy.Presentation.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for ControlCommandsHelpView.xaml
    /// </summary>
    public partial class ControlCommandsHelpView : UserControl
    {
        #region Constructor
        public ControlCommandsHelpView()
        {
            InitializeComponent();
            // Setting this locally overrides any DataContext inherited from a parent element.
            this.DataContext = new ControlCommandsHelpViewModel();
            this.Loaded += (a, b) =>
            {
                // Queuing the focus call runs it after the Loaded handler returns, rather than
                // during the loaded pass.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    OkButton.Focus();
                }));
            };
        }

        #endregion
    }
}
