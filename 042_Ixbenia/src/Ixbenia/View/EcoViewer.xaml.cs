/*
 * Code-behind for a window that scrolls to whichever item its view model reports as selected. When
 * the window loads, it subscribes to ItemSelected on an EcoViewerViewModel data context. On each
 * event it finds the Border whose Tag equals the item's Guid, walks up the visual tree to the
 * enclosing Border tagged "Main", and brings that Border into view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Ixbenia.ViewModel;

namespace Ixbenia.View
{
    public partial class EcoViewer : Window
    {
        public EcoViewer()
        {
            InitializeComponent();
            Loaded += EcoView_Loaded;
        }

        private void EcoView_Loaded(object sender, RoutedEventArgs e)
        {

            // Subscribes only if the data context is already an EcoViewerViewModel at load time; a
            // DataContext set later is not picked up.
            if (DataContext is EcoViewerViewModel dataContext){
                dataContext.ItemSelected += Data_ItemSelected;
            }
        }

        private void Data_ItemSelected(object sender, EcoItemViewModel e)
        {
            Border theSelectedBorder =  FindVisualChildren<Border>(this)
                .Where(x => x.Tag != null && x.Tag.ToString() == e.Guid).FirstOrDefault();

            if (theSelectedBorder != null)
            {
                Border FinalBorder = null;

                DependencyObject parent = theSelectedBorder;
                do
                {
                    parent = VisualTreeHelper.GetParent(parent);
                    if (parent is Border parentBorder && parentBorder.Tag != null && parentBorder.Tag.ToString() == "Main")
                    {
                        FinalBorder = parentBorder;
                    }
                }
                while (FinalBorder == null);

                FinalBorder.BringIntoView();
            }
        }

        /// <summary>
        /// Depth-first pre-order search of the visual tree below depObj, which excludes depObj
        /// itself; a null root yields nothing.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }
    }
}
