/*
 * Gives the view a view model from ViewModelCreator.TryCreate, focuses the OK button once loaded,
 * and passes key presses to ViewHelper.SaveOnEnter with the OK button and the OkCommand check and
 * action.
 */
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    ///     Interaction logic for ChronicServiceJustificationParametersView.xaml
    /// </summary>
    public partial class ChronicServiceJustificationParametersView
    {
        public ChronicServiceJustificationParametersView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<ChronicServiceJustificationParametersViewModel>();
            Loaded += (a, b) =>
                Dispatcher.BeginInvoke(new System.Action(() => OkButton.Focus()));
            PreviewKeyDown += OnPreviewKeyDown;
        }

        /// <summary>
        /// Runs on PreviewKeyDown, before child controls see the key; the event is marked handled
        /// only as SaveOnEnter reports, and nothing happens when DataContext is not this view
        /// model, such as null.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (DataContext is ChronicServiceJustificationParametersViewModel viewModel)
                e.Handled = ViewHelper.SaveOnEnter(e, OkButton, viewModel.OkCommand.CanExecute,
                    viewModel.OkCommand.Execute);
        }
    }
}
