/*
 * WPF control showing a selfie image and a photo ID image. Whenever its data context becomes an
 * IUpdatePatientFileIdentityVerificationViewModel, it subscribes to that view model's
 * ResetZoomBorder event, so the view model can return both zoom viewers to their original state.
 */
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for UpdatePatientFileIdentityVerificationView.xaml
    /// </summary>
    public partial class UpdatePatientFileIdentityVerificationView : UserControl
    {
        public UpdatePatientFileIdentityVerificationView()
        {
            InitializeComponent();
            // Subscribing here catches every later DataContext assignment, including the first
            // one.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(UpdatePatientFileIdentityVerificationView_DataContextChanged);
        }

        void UpdatePatientFileIdentityVerificationView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = this.DataContext as IUpdatePatientFileIdentityVerificationViewModel;
            // A null data context or one of another type is ignored.
            if (viewModel != null)
            {
                viewModel.ResetZoomBorder += ResetZoomBorder;
            }
        }

        /// <summary>
        /// Restore zoomed images to their original state
        /// </summary>
        private void ResetZoomBorder()
        {
            // Both viewers are reset on every raise.
            this.SelfieImageZoomViewer.Reset();
            this.PhotoIdImageZoomViewer.Reset();
        }
    }
}
