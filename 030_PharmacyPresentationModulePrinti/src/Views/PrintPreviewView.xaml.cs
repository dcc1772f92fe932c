/*
 * Previews an array of print queues in a standalone WPF window. The injection constructor passes
 * the queues to a new PrintPreviewViewModel, sets it as DataContext and closes the window when the
 * view model raises RequestClose. Closing is cancelled while the window is disabled, unless the
 * document is printed. After closing, the view model is marked printed, then two seconds later it
 * is told the preview closed and is disposed on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Infrastructure.Common;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.Presentation.Module.Printing.Views
{
    /// <summary>
    /// Print Preview Window independent of the main Shell
    /// </summary>
    public partial class PrintPreviewView : Window
    {
        public PrintPreviewView()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Unity uses this constructor because of the attribute. The parameterless one leaves
        /// DataContext null, so both close handlers return early.
        /// </summary>
        [InjectionConstructor]
        public PrintPreviewView(PrintingQueueDataContract[] printQueues)
        {
            InitializeComponent();

            var previewViewModel = ViewModelCreator.TryCreate<PrintPreviewViewModel>(
                new DependencyOverride(typeof(PrintingQueueDataContract[]), printQueues));

            previewViewModel.RequestClose += Close;

            DataContext = previewViewModel;
        }

        private void HandleBeforeClosing(
            object sender,
            CancelEventArgs e)
        {
            if (DataContext == null)
            {
                return;
            }

            if (!IsEnabled &&
                !((PrintPreviewViewModel)DataContext).IsDocumentPrinted)
            {
                e.Cancel = true;
            }
        }

        private void HandleClosing(
            object sender,
            EventArgs e)
        {
            if (DataContext == null)
            {
                return;
            }

            ((PrintPreviewViewModel)DataContext).SetIsPreviewedDocumentPrinted();

            TaskManager.StartNewWithNoContext(
                () =>
                {
                    // The delay runs in a background task so the closed window is not held up.
                    // PreviewClose and Dispose then run back on the UI thread.
                    System.Threading.Thread.Sleep(2000);

                    ((Application.Current).Dispatcher).LaunchInUiThread(
                        () =>
                        {
                            ((PrintPreviewViewModel)DataContext).PreviewClose();

                            ((IDisposable)DataContext).Dispose();
                        },
                        System.Windows.Threading.DispatcherPriority.Normal);
                });
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.Key == Key.Escape &&
                IsEnabled)
            {
                Close();
            }
        }
    }
}
