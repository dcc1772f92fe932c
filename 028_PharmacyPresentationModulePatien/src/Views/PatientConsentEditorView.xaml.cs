/*
 * Consent editor view that hosts an embedded web control and hands it to its view model as a
 * browser that scripts can be run in. It reads its view model from DataContext, so it only acts
 * once a PatientConsentEditorViewModel has been set there. Enter key presses are routed to the
 * save command. When the view becomes visible, focus moves into the details tab. A print click
 * passes this view to the view model's print event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.ViewModel.Interface;
using EO.Wpf;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientConsentEditorView.xaml
    /// </summary>
    public partial class PatientConsentEditorView : UserControl, IEoWebBrowser
    {
        #region Constructors

        public PatientConsentEditorView()
        {
            InitializeComponent();
            IsVisibleChanged += UserControlIsVisibleChanged;
            PreviewKeyDown += OnPreviewKeyDown;
        }

        #endregion

        #region Properties

        public WebControl WebControl
        {
            get { return ConsentBrowserView; }
        }

        private PatientConsentEditorViewModel ViewModel
        {
            // A DataContext of another type throws on cast; a null one gives null, which every
            // caller checks.
            get { return (PatientConsentEditorViewModel)DataContext; }
        }
        #endregion

        #region Private methods

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (ViewModel != null)
            {
                // SaveOnEnter receives the save button and the command's CanExecute/Execute
                // delegates; whatever it returns decides whether the key press is consumed.
                e.Handled = ViewHelper.SaveOnEnter(e, SaveButton, ViewModel.SaveCommand.CanExecute,
                                                   ViewModel.SaveCommand.Execute);
            }
        }

        private void UserControlIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                // set focus (focusing should be also possible when preview gets visible)
                Action focusAction = () => DetailsTab.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                // Deferred at Input priority so the move runs after the pending layout and render
                // work, once the tab's controls can take focus.
                Dispatcher.BeginInvoke(focusAction, DispatcherPriority.Input);
            }
        }

        #endregion

        #region Consent handling from plugin

        private void OnConsentPrintClicked(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null && ViewModel.PrintConsentCommandEvent != null)
            {
                // The view passes itself as the IEoWebBrowser so the handler can call EvalScript
                // on it.
                ViewModel.PrintConsentCommandEvent(this, new WebBrowserArgs(){EoWebBrowser = this});
            }
        }

        public object EvalScript(string scriptToRun)
        {
            // The string is passed to InvokeFunction as is, and the browser's return value is
            // handed back without change.
            return ConsentBrowserView.WebView.InvokeFunction(scriptToRun);
        }

        #endregion
    }
}
