/*
 * Code-behind of the claim request preview window, which builds its view model from the injected
 * claim message. DisposeViewModel cancels the view model's changes and then disposes it, unless
 * the window was closed through the view model's close command, in which case the changes are
 * kept. Closing with Escape therefore discards them.
 */
using System.Windows;
using System.Windows.Input;
using Pharmacy.DataContract.Claim;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class CommunicationPreviewRequestView
    {
        /// <summary>
        /// Stays true unless OnClose runs, so every close path except the close command discards
        /// claim changes.
        /// </summary>
        private bool _cancelClaimChanges = true;
        public CommunicationPreviewRequestView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Marks this as the constructor Unity uses, so the claim message supplied through a
        /// DependencyOverride arrives here.
        /// </summary>
        [global::Unity.InjectionConstructor]
        public CommunicationPreviewRequestView(ClaimMessageDataContract claimMessageDataContract)
        {
            _cancelClaimChanges = true;
            InitializeComponent();
            var viewModel = ViewModelCreator.TryCreate<CommunicationPreviewRequestViewModel>(new global::Unity.Resolution.DependencyOverride<ClaimMessageDataContract>(claimMessageDataContract));
            DataContext = viewModel;
            // TryCreate may return null; the view then has no data context and DisposeViewModel
            // returns early.
            if (viewModel != null)
            {
                viewModel.GenerateRamqTextBox();
                // The view model fills this view's named grid directly.
                viewModel.GenerateCphaGrid(ProfessionalGrid);
                viewModel.CloseCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnClose);
            }
        }

        private void DisposeViewModel(object sender, System.EventArgs e)
        {
            if (DataContext == null)
            {
                return;
            }
            if (_cancelClaimChanges)
            {
                ((CommunicationPreviewRequestViewModel)(DataContext)).CancelChanges();
            }
            ((System.IDisposable)DataContext).Dispose();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void OnClose()
        {
            // Cleared before closing so the dispose step keeps the changes.
            _cancelClaimChanges = false;
            Close();
        }
    }
}
