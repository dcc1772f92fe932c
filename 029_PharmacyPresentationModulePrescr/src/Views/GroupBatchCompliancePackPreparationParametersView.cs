/*
 * Window code-behind that, once loaded, moves keyboard focus to the first focusable element.
 */
using System;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class GroupBatchCompliancePackPreparationParametersView
    {
        public GroupBatchCompliancePackPreparationParametersView()
        {
            InitializeComponent();
            Loaded += (sender, args) =>
            {
                // Dispatched so the move happens after loading completes, when child controls can
                // take focus.
                Dispatcher.BeginInvoke(new Action(() => MoveFocus(new TraversalRequest(FocusNavigationDirection.First))));
            };
        }
    }
}
