/*
 * Code-behind for a basic-information panel. When the panel becomes visible, it may put keyboard
 * focus on its update button, but only if the bound view model's SetInitialFocus flag is true. The
 * flag is checked through the dispatcher, after the visibility event has finished.
 */
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for WorkOrderBasicInfoView.xaml
    /// </summary>
    public partial class WorkOrderBasicInfoView : UserControl
    {
        public WorkOrderBasicInfoView()
        {
            InitializeComponent();
        }

        public void SetInitialFocus()
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // DataContext must implement IWorkOrderBasicInfoViewModel by the time this runs,
                // because the as-cast gives null for any other type.
                if ((DataContext as IWorkOrderBasicInfoViewModel).SetInitialFocus)
                {
                    this.UpdateWorkOrderBasicInfoButton.Focus();
                    Keyboard.Focus(this.UpdateWorkOrderBasicInfoButton);
                }

            }));
        }

        private void StackPanel_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs eventArgument)
        {
            // Only a change to visible starts the focus step. Hiding the panel leaves focus where
            // it is.
            if ((bool)eventArgument.NewValue == true)
            {
                SetInitialFocus();
            }
        }
    }
}
