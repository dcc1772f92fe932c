/*
 * Code-behind for the About view: it builds the XAML content, sets the data context from a
 * view-model factory, and puts keyboard focus on the OK button once the view is loaded.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

#endregion



namespace Pharmacy.Presentation.Views
{
    /// <summary>
    ///     <![CDATA[Interaction logic for AboutView.xaml]]>
    /// </summary>
    public partial class AboutView : UserControl
    {
        #region  Construtors

        public AboutView()
        {
            // Runs first so that elements named in the XAML, such as OkButton, are created.
            InitializeComponent();

            DataContext = ViewModelCreator.TryCreate<AboutViewModel>();

            Loaded += (a, b) =>
            {
                // The focus call is queued on the dispatcher rather than made directly, so it runs
                // after the Loaded event has finished.
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    OkButton.Focus();
                }));
            };
        }

        #endregion
    }
}
