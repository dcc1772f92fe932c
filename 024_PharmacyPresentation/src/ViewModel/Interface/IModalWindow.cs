using System;
using System.Windows;
using Unity;
using Unity.Resolution;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Modal window wrapper.
    /// </summary>
    public interface IModalWindow
    {
        /// <summary>
        /// Display the modal window.
        /// </summary>
        /// <typeparam name="T">Window to display.</typeparam>
        /// <param name="overrides">Resolved overrides.</param>
        /// <returns>True if window has been closed otherwise false.</returns>
        bool ShowModalWindow<T>(params ResolverOverride[] overrides) where T : Window;

        /// <summary>
        /// Display the modal window.
        /// </summary>
        /// <param name="windowType">Window type to display.</param>
        /// <param name="overrides">Resolved overrides.</param>
        /// <returns>True if window has been closed otherwise false.</returns>
        bool ShowModalWindow(Type windowType, params ResolverOverride[] overrides);

        /// <summary>
        /// Display the modal window.
        /// </summary>
        /// <param name="window">Window to display.</param>
        /// <returns>True if window has been closed otherwise false.</returns>
        bool ShowModalWindow(Window window);
    }
}
