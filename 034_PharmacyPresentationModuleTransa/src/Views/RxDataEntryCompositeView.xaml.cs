/*
 * Hosts Rx data entry by binding itself to a newly created composite view model and scrolling back
 * to the top on every load.
 */
#region Using Directives

using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for RxDataEntryCompositeView
    /// </summary>
    public partial class RxDataEntryCompositeView : UserControl
    {
        public RxDataEntryCompositeView()
        {
            InitializeComponent();
            this.DataContext = ViewModelCreator.TryCreate<RxDataEntryCompositeViewModel>();

            // WPF raises Loaded again whenever the control re-enters the visual tree, so the
            // scroll reset repeats each time.
            this.Loaded += delegate
                               {
                                   // Deferred through the dispatcher so the scroll runs after
                                   // layout work already queued at load.
                                   this.Dispatcher.BeginInvoke((Action) (() =>
                                                                           {
                                                                               this.ScrollViewer.ScrollToHome();
                                                                           }));
                               };
        }
    }
}
