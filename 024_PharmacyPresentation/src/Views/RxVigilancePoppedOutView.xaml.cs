using System.Windows;

using Pharmacy.Presentation.Views.Interface;
using Pharmacy.Presentation.PrismEvent;

using Infrastructure.WPF.PrismEvent;

// Child windows are not closed with the main window,
// so we listen for main window closing & programmatically close this window.

namespace Pharmacy.Presentation.Views {

    /// <summary>
    /// Interaction logic for RxVigilancePoppedOutView.xaml
    /// </summary>
    public partial class RxVigilancePoppedOutView : Window, IRxVigilancePoppedOutView {

        private readonly IEventManager _eventManager;

        public RxVigilancePoppedOutView(IEventManager eventManager) {

            _eventManager = eventManager;

            InitializeComponent();
        }

        public void Show(IRxVigilanceViewModel vm) {

            this.DataContext = vm;

            // The main window keeps a reference to this handler until OnClosed removes it, so the
            // pop-out also closes when the main window closes.
            Application.Current.MainWindow.Closed += MainWindow_Closed;

            base.Show();
        }

        protected override void OnClosed(System.EventArgs e) {

            // MainWindow can already be null here, so unsubscribe only while it still exists.
            if (Application.Current.MainWindow != null) {

                Application.Current.MainWindow.Closed -= MainWindow_Closed;
            }

            // send popup close event

            _eventManager.Publish(new PopOutVigilanceEvent() { Kind = PopOutEventKind.Close });

            base.OnClosed(e);

            // DataContext holds the view model only after Show(vm); otherwise cleanup is skipped.
            var vm = (this.DataContext as IRxVigilanceViewModel);

            if (vm != null) {

                // Navigation is cancelled before the browser view model is disposed.
                vm.CancelNavigation();

                vm.BrowserViewModel.Dispose();
            }
        }

        private void MainWindow_Closed(object sender, System.EventArgs e) {

            Close();
        }
    }
}
