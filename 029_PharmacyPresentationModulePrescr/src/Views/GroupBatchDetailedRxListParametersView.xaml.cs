/*
 * Code-behind for a parameters control that, once loaded, focuses its first focusable element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
  public partial class GroupBatchDetailedRxListParametersView : UserControl
  {
    public GroupBatchDetailedRxListParametersView()
    {
      InitializeComponent();

      // BeginInvoke queues the focus move to run after the Loaded handler returns.
      Loaded += (sender, args) => Dispatcher.BeginInvoke(
        new Action(() => { MoveFocus(new TraversalRequest(FocusNavigationDirection.First)); }));
    }
  }
}
