/*
 * WPF user control code-behind that creates its own view model and puts focus on the process
 * button once loaded. When DataContext holds that view model type, Enter is sent through a shared
 * helper to the view model's process command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views;

/// <summary>
/// Interaction logic for PrintAuthorizationCodeRequestParametersView.xaml
/// </summary>
public partial class PrintAuthorizationCodeRequestParametersView : UserControl
{
    public PrintAuthorizationCodeRequestParametersView()
    {
        InitializeComponent();

        DataContext = ViewModelCreator.TryCreate<PrintAuthorizationCodeRequestParametersViewModel>();
        Loaded += (_,_) =>
                    {
                        // Deferred through the dispatcher, so the button gets focus after the
                        // Loaded handler returns.
                        Dispatcher.BeginInvoke(new Action(() => { ProcessButton.Focus(); }));
                    };
        PreviewKeyDown += OnPreviewKeyDown;
    }

    private void OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (DataContext is PrintAuthorizationCodeRequestParametersViewModel viewModel)
        {
            // Whether the key stops routing depends on what SaveOnEnter returns.
            e.Handled = ViewHelper
                .SaveOnEnter(e, ProcessButton, viewModel.ProcessCommand.CanExecute, viewModel.ProcessCommand.Execute);
        }
    }
}
