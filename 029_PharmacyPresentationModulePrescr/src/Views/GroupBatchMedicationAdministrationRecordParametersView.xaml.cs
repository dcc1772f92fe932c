/*
 * Code-behind that, after the control loads, gives keyboard focus to its first element in tab
 * order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
  public partial class GroupBatchMedicationAdministrationRecordParametersView : UserControl
  {
    public GroupBatchMedicationAdministrationRecordParametersView()
    {
      InitializeComponent();

      // Dispatched asynchronously so it runs once the Loaded event completes.
      Loaded += (sender, args) => Dispatcher.BeginInvoke(
        new Action(() => { MoveFocus(new TraversalRequest(FocusNavigationDirection.First)); }));
    }
  }
}
