#region Namespaces

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using EO.WebBrowser;

using Microsoft.Practices.Prism.Regions;

using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.ViewModel;

#endregion

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    ///     Patient Detail Composite View
    /// </summary>
    public partial class PatientDetailCompositeView : UserControl
    {
        #region Properties

        /// <summary>
        /// Created lazily, only once, on the first non-blank address; stays null until then, so
        /// every use checks for null.
        /// </summary>
        private EO.Wpf.WebControl EoWebControl { get; set; }

        #endregion

        /// <summary>
        ///     Construct an empty PatientDetailCompositeView object.
        /// </summary>
        public PatientDetailCompositeView()
        {
            InitializeComponent();
            // Follows DataContext changes so the portal's ValidateWebView always drives this
            // view's browser.
            DataContextChanged += PatientDetailCompositeViewDataContextChanged;
        }

        private void PatientDetailCompositeViewDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Detach from the previous view model so its portal no longer loads addresses into
            // this browser.
            if (e.OldValue != null)
            {
                if (e.OldValue is PatientDetailCompositeViewModel viewModel)
                    viewModel.PatientPortal.ValidateWebView -= OnValidateWebView;
            }

            if (DataContext is PatientDetailCompositeViewModel compositeViewModelData)
                compositeViewModelData.PatientPortal.ValidateWebView += OnValidateWebView;
        }

        /// <summary>
        ///     On Validate Web View -> Creates the Web View when missing, otherwise loads the new address
        /// </summary>
        /// <param name="patientPortalViewModel">IPatientDetailPatientPortalViewModel</param>
        public void OnValidateWebView(IPatientDetailPatientPortalViewModel patientPortalViewModel)
        {
            // A missing portal view model or a null address leaves the browser untouched.
            if (patientPortalViewModel?.WebAddress == null) return;
            
            var isAboutBlank = patientPortalViewModel.WebAddress == WebAddress.AboutBlank;

            // about:blank never creates the control, but if the control already exists it is
            // loaded like any other address.
            if (EoWebControl == null && !isAboutBlank)
            {
                Dispatcher.LaunchInUiThread(() => 
                {
                    // Create the new web control and add it to the DockPanel
                    EoWebControl = new EO.Wpf.WebControl { Focusable = false };
                    PatientPortalBrowserViewDockPanel.Children.Add(EoWebControl);
                    // Forces a synchronous layout pass so the control is in the laid-out tree
                    // before its WebView is read and the source is set.
                    PatientPortalBrowserViewDockPanel.UpdateLayout();

                    // Ensure AfterWebViewCreate event is handled properly
                    EoWebControl.AddHandler(EoWebBrowserUtility.AfterWebViewCreateEvent,
                        new RoutedEventHandler(AfterWebViewCreate));
                    // Called directly with the control's current WebView so LoadCompleted and
                    // LoadFailed are attached to the initial view too, not only to views announced
                    // by the routed event.
                    AfterWebViewCreate(null, new EoWebBrowserAfterCreatedViewRoutedEventArgs(null, null, EoWebControl.WebView));

                    // Set the source and load the web address
                    EoWebBrowserUtility.SetBindableSource(EoWebControl, patientPortalViewModel.WebAddress);
                }, DispatcherPriority.Normal);
            }
            else if (EoWebControl != null)
            {
                Dispatcher.LaunchInUiThread(() => {
                    // Set the source and load the new web address
                    EoWebBrowserUtility.SetBindableSource(EoWebControl, patientPortalViewModel.WebAddress);
                }, DispatcherPriority.Normal);
            }
        }

        /// <summary>
        ///     After Web View Create
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e"><see cref="EventArgs" /></param>
        private void AfterWebViewCreate(object sender, EventArgs e)
        {
            // Other event argument types and a null NewWebView are ignored.
            if (e is EoWebBrowserAfterCreatedViewRoutedEventArgs createdEventArgsEvent)
            {
                if (createdEventArgsEvent.NewWebView == null) return;

                createdEventArgsEvent.NewWebView.LoadCompleted += WebBrowserLoadCompleted;
                createdEventArgsEvent.NewWebView.LoadFailed += WebBrowserLoadFailed;
            }
        }

        /// <summary>
        ///     Web Browser Load Completed.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e"><see cref="LoadCompletedEventArgs" /></param>
        private void WebBrowserLoadCompleted(object sender, LoadCompletedEventArgs e)
        {
            // Load results are reported only while the DataContext is the composite view model;
            // otherwise they are dropped.
            if (DataContext is PatientDetailCompositeViewModel viewModel)
                viewModel.PatientPortal.OnBrowserLoaded();
        }

        /// <summary>
        ///     Web Browser Load Failed
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e"><see cref="LoadFailedEventArgs" /></param>
        private void WebBrowserLoadFailed(object sender, LoadFailedEventArgs e)
        {
            // ErrorCode is passed to the portal in its string form.
            if (DataContext is PatientDetailCompositeViewModel viewModel && e != null)
                viewModel.PatientPortal.OnBrowserFailed(e.ErrorCode.ToString(), e.ErrorMessage);
        }

        #region Properties

        /// <summary>
        ///     Gets or sets the RegionManager property.
        /// </summary>
        protected IRegionManager RegionManager { get; set; }

        #endregion

        private void PatientDetailCompositeViewLoaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is IFocusHandler focusHandler)
                focusHandler.SetFocus();

            // Queued rather than run at once, so scrolling to the top happens after the current
            // Loaded handling.
            Dispatcher.BeginInvoke(new Action(() => {
                ScrollViewer.ScrollToHome();
            }));
        }

        /// <summary>
        ///     On PatientSearchDIS IsOpen changed event, shows the patient view from the DIS search.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e"><see cref="RoutedEventArgs" /></param>
        private void PatientSearchDISOnIsOpenChanged(object sender, RoutedEventArgs e)
        {
            // The event fires on both opening and closing; only opening shows the patient view.
            if (PatientSearchDIS.IsOpen)
            {
                if (DataContext is PatientDetailCompositeViewModel viewModel)
                    viewModel.ShowPatientViewFromSearchDIS();
            }
        }
    }
}
