/*
 * Search view that moves keyboard focus to its SearchTextBox in two ways: when the bound
 * SetForceFocus value turns true, and when the view becomes visible with ShouldFocusWhenVisible
 * set and the box still empty. Both paths queue the focus call on the dispatcher instead of
 * calling it at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Application = System.Windows.Application;

namespace Pharmacy.Presentation.Views
{
    public partial class ClinicalServiceTypeSearchView
    {
        /// <summary>
        /// Backing store for the CLR SetForceFocus property; the change callback copies the
        /// dependency property's value into it.
        /// </summary>
        private bool _setForceFocus;

        /// <summary>
        /// Identifies the SetForceFocus dependency property.
        /// </summary>
        public static readonly DependencyProperty SetForceFocusProperty =
           DependencyProperty.Register(nameof(SetForceFocus),
               typeof(bool),
               typeof(ClinicalServiceTypeSearchView),
               new PropertyMetadata(false, SetForceFocusChangedCallback));

        public bool ShouldFocusWhenVisible { get; set; }

        public ClinicalServiceTypeSearchView()
        {
            InitializeComponent();

            IsVisibleChanged += (_, __) => OnIsVisibleChanged();
        }

        /// <summary>
        /// Runs only when the dependency property value actually changes, so binding true twice in
        /// a row focuses once, and a change back to false just clears the field.
        /// </summary>
        private static void SetForceFocusChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var view = dependencyObject as ClinicalServiceTypeSearchView;
            if (view != null)
                view.SetForceFocus = (bool)dependencyPropertyChangedEventArgs.NewValue;
        }

        public bool SetForceFocus
        {
            get { return _setForceFocus; }
            set
            {
                _setForceFocus = value;
                if (value)
                {
                    // Input priority lets higher-priority dispatcher work, such as pending layout
                    // and render passes, run first, so the box can accept focus.
                    Dispatcher.BeginInvoke(new Action(ForceFocus), DispatcherPriority.Input);
                }
            }
        }

        /// <summary>
        /// Force focus on the SearchTextBox.
        /// </summary>
        private void ForceFocus()
        {
            SearchTextBox.Focus();
        }

        /// <summary>
        /// Focus the SearchTextBox if the view is visible.
        /// </summary>
        private void OnIsVisibleChanged()
        {
            if (IsVisible && ShouldFocusWhenVisible)
                Dispatcher.BeginInvoke(new Action(FocusIfEmpty), DispatcherPriority.Input);
        }

        private void FocusIfEmpty()
        {
            // Leaves focus where it is if the box already holds text.
            if (string.IsNullOrEmpty(SearchTextBox.Text))
            {
                SearchTextBox.Focus();
            }
        }
    }
}
