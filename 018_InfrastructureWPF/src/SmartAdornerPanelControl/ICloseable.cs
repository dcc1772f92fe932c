/*
 * Exposes a single read-only command, CloseCommand, for binding.
 */
using System.Windows.Input;

namespace Infrastructure.WPF.SmartAdornerPanelControl
{
    public interface ICloseable
    {
        ICommand CloseCommand { get; }
    }
}
