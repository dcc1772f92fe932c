/*
 * Exposes one static RoutedCommand as Delete, so every reference uses the same command instance.
 */
using System.Windows;
using System.Windows.Input;

namespace Microsoft.Windows.Controls
{
    public static class TokenizedTextBoxCommands
    {
        private static readonly RoutedCommand DeleteCommand = new RoutedCommand();
        public static RoutedCommand Delete { get { return DeleteCommand; } }
    }
}
