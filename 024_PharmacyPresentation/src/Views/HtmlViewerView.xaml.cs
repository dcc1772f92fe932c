/*
 * Code-behind for a user control that sets a view model as its data context and, once loaded,
 * moves keyboard focus to its close button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for HtmlViewerView.xaml
    /// </summary>
    public partial class HtmlViewerView : UserControl
    {
        public HtmlViewerView()
        {
            InitializeComponent();
           
            DataContext = ViewModelCreator.TryCreate<HtmlViewerViewModel>();
            Loaded += (a, b) =>
            {
                // Queued on the dispatcher, so the focus call runs after the Loaded handler
                // returns.
                Dispatcher.BeginInvoke(new Action(() => { CloseButton.Focus(); }));
            };

           
        }
    }
}
