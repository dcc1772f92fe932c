/*
 * Window that gets its view model from a creator, hands it the window's Close method when it has
 * none, and binds it as the data context.
 */
using Infrastructure.Common;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Shows the prescription log totals for a chosen date.
    /// </summary>
    public partial class PrescriptionLogView : Window
    {
        public PrescriptionLogView()
        {
            InitializeComponent();

            var theViewModel = ViewModelCreator.TryCreate <PrescriptionLogViewModel>();
            if (theViewModel != null)
            {
                // An existing close action is kept, not replaced.
                if (theViewModel.CloseAction == null)
                    theViewModel.CloseAction = Close;
            }

            // When creation returned null, null is assigned here.
            DataContext = theViewModel;
        }
    }
}
