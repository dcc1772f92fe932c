/*
 * Code-behind for a notes list control. It gives focus back to the close-alerts button whenever
 * that button becomes visible, and it turns Return on a selected list item into an edit request on
 * the NoteViewModel taken from the DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Module.Note.ContainerViewModels;

namespace Pharmacy.Presentation.Module.Note.Views
{
    /// <summary>
    /// Interaction logic for NoteView.xaml
    /// </summary>
    public partial class NoteView : UserControl
    {
        public NoteView()
        {
            InitializeComponent();
        }

        private void CloseAlertsButton_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The focus call is queued at Input priority so it runs after the visibility change
            // has been processed, and the IsVisible check skips it if the button was hidden again
            // in the meantime.
            Action setFocus = () =>
            {
                UIElement ui = sender as UIElement;

                if (ui != null && ui.IsVisible)
                {
                    ui.Focus();
                }
            };

            // ensure after alert is dismissed that we put focus back to button
            Dispatcher.BeginInvoke(setFocus, System.Windows.Threading.DispatcherPriority.Input);
        }


        NoteViewModel Model
        {
            get
            {
                // This is null when no DataContext is set or when it holds another type, so
                // callers must check for null.
                return DataContext as NoteViewModel;
            }
        }

        private void NotesList_KeyDown(object sender, KeyEventArgs e)
        {
            if (NotesList.SelectedItem != null && e.Key == Key.Return)
            {
                var model = Model;

                if (model != null)
                {
                    // Nothing runs when no item is selected or when the model is missing.
                    model.DoEdit(false);
                }
            }


        }
    }
}
