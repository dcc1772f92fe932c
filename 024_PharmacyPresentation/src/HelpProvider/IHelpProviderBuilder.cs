using System.Windows.Input;

namespace Pharmacy.Presentation.HelpProvider
{
    /// <summary>
    /// Interface to build the help provider.
    /// </summary>
    public interface IHelpProviderBuilder
    {
        /// <summary>
        /// Executed routed event handler method.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void HelpBuilderExecute(object sender, ExecutedRoutedEventArgs e);
    }
}
