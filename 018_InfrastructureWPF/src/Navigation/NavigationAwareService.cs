/*
 * Calls the given action on an item that implements INavigationAware and, when the item is a
 * FrameworkElement whose DataContext implements it, also on that DataContext, so both may run.
 */
using System;
using System.Windows;
using Microsoft.Practices.Prism.Regions;

namespace Infrastructure.WPF.Navigation
{
    public static class NavigationAwareService
    {
        public static void InvokeNavigationAware(object item, Action<INavigationAware> methodToCall)
        {
            if (item is INavigationAware navigationAware)
            {
                methodToCall(navigationAware);
            }

            if (item is not FrameworkElement { DataContext: INavigationAware viewModel })
            {
                return;
            }

            methodToCall(viewModel);
        }
    }
}
