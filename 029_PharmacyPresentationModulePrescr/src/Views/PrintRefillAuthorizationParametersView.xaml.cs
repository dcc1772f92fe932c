/*
 * Code-behind for the refill authorization print parameters view. It sets the DataContext through
 * ViewModelCreator, puts focus in the comment box after the view loads, and sends Enter to the
 * view model's Process command through ViewHelper.SaveOnEnter. Edits to the comment box go through
 * TextBoxHelper with its MaxLength.
 */
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using System.Windows.Controls;
using System.Windows.Input;
using static Infrastructure.WPF.Helpers.TextBoxHelper;
namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrintRefillAuthorizationParametersView.xaml
    /// </summary>
    public partial class PrintRefillAuthorizationParametersView : UserControl
    {
        public PrintRefillAuthorizationParametersView()
        {
            InitializeComponent();

            DataContext = ViewModelCreator.TryCreateByInterface<IPrintRefillAuthorizationParametersViewModel>();
            Loaded += (a, b) => { Dispatcher.BeginInvoke(new System.Action(() => { CommentTextbox.Focus(); })); };
            PreviewKeyDown += OnPreviewKeyDown;
        }

        void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The view model is created by interface but checked against the concrete class, so
            // Enter is only intercepted when the DataContext is that class.
            if (DataContext is PrintRefillAuthorizationParametersViewModel vm)
                e.Handled = ViewHelper.SaveOnEnter(e, ProcessButton, vm.ProcessCommand.CanExecute, vm.ProcessCommand.Execute);
        }

        private void CommentTextboxTextChanged(object sender, TextChangedEventArgs e)
        {
            TextBoxTextChangedWithMax(CommentTextbox, 15, CommentTextbox.MaxLength, CommentTextboxTextChanged);
        }
    }
}
