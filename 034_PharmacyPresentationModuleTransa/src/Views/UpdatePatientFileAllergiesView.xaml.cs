using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for the update patient file allergies view.
    /// </summary>
    public partial class UpdatePatientFileAllergiesView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdatePatientFileAllergiesView" /> class.
        /// </summary>
        public UpdatePatientFileAllergiesView()
        {
            InitializeComponent();

            // Focus moves to whichever control comes next inside the panel, not to a named
            // checkbox.
            Loaded += (a, b) =>
                {
                    // This is queued on the dispatcher so it runs after the load and layout have
                    // finished.
                    Dispatcher.BeginInvoke(new Action(() => AllergiesViewPortContentPanel.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next))));
                };
        }
    }
}
