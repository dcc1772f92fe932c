/*
 * Shows a vigilance view model in a separate window that closes when the application's main window
 * closes. Show sets the data context, hooks the main window's Closed event and opens the window.
 * On close, it unhooks that event, publishes a close event and cancels the view model's
 * navigation.
 */
using System.Windows;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.Module.ProfessionalService.Interface;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    /// <summary>
    /// RxVigilancePoppedOutView.xaml 的互動邏輯
    /// </summary>
    public partial class RxVigilancePoppedOutView : Window, IRxVigilancePoppedOutView
    {
        private readonly IEventManager _eventManager;

        public RxVigilancePoppedOutView(IEventManager eventManager)
        {
            _eventManager = eventManager;
            InitializeComponent();
        }

        public void Show(IRxVigilanceViewModel vm)
        {
            DataContext = vm;

            // 處理 Main Window 被關閉的情況
            Application.Current.MainWindow.Closed += MainWindow_Closed;
            Show();
        }

        protected override void OnClosed(System.EventArgs e)
        {
            // Unhooking stops the main window from keeping a reference to this closed window
            // through the handler.
            if (Application.Current.MainWindow != null)
                Application.Current.MainWindow.Closed -= MainWindow_Closed;

            _eventManager.Publish(new PopOutVigilanceEvent { Kind = PopOutEventKind.Close });
            base.OnClosed(e);

            // Navigation is cancelled only when the data context still implements the view model
            // interface; otherwise nothing happens.
            if (DataContext is IRxVigilanceViewModel vm)
            {
                vm.CancelNavigation();
            }
        }

        private void MainWindow_Closed(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
