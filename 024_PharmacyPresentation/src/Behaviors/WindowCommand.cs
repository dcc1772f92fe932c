/*
 * Provides one shared command that closes the Window passed as its command parameter.
 */
using System.Windows;
using System.Windows.Input;
using Infrastructure.WPF.Command;

namespace Pharmacy.Presentation.Behaviors;

public class WindowCommand
{
    public static readonly ICommand CloseCommand = new RelayCommand(o => ((Window)o).Close());
}
