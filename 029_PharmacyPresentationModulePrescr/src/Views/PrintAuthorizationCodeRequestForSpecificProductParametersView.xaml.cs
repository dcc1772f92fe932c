/*
 * WPF user control code-behind that creates its own view model and moves focus to the next element
 * whenever it becomes visible. It also lets Enter run the view model's process command through a
 * shared helper. If DataContext is null or of another type, keys pass through unhandled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views;

/// <summary>
/// Interaction logic for PrintAuthorizationCodeRequestForSpecificProductParametersView.xaml
/// </summary>
public partial class PrintAuthorizationCodeRequestForSpecificProductParametersView : UserControl
{
    public PrintAuthorizationCodeRequestForSpecificProductParametersView()
    {
        InitializeComponent();

        DataContext = ViewModelCreator.TryCreate<PrintAuthorizationCodeRequestForSpecificProductParametersViewModel>();

        IsVisibleChanged += UserControlIsVisibleChanged;
        PreviewKeyDown += OnPreviewKeyDown;
    }

    private void OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (DataContext is PrintAuthorizationCodeRequestForSpecificProductParametersViewModel viewModel)
        {
            // The helper gets the button and the command's CanExecute and Execute delegates, and
            // its result decides whether the key stops routing.
            e.Handled = ViewHelper
                .SaveOnEnter(e, ProcessButton, viewModel.ProcessCommand.CanExecute, viewModel.ProcessCommand.Execute);
        }
    }

    private void UserControlIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (IsVisible)
        {
            Action action = () =>
                                {
                                    MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                                };
            // Queued at Input priority instead of running inside the visibility-change handler.
            Dispatcher.BeginInvoke(action, System.Windows.Threading.DispatcherPriority.Input);
        }
    }
}
