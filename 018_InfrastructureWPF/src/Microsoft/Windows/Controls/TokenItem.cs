/*
 * A button that flips a selected state on every click and reports each change through Selected and
 * Unselected events. A click toggles IsSelected, and that property's change callback raises
 * Selected when the new value is true and Unselected when it is false. Setting IsSelected from
 * code or a binding therefore raises the same events. IsValid, IsSticky and Key are plain
 * dependency properties with no behavior of their own here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Microsoft.Windows.Controls
{
    public class TokenItem : Button
    {
        public static readonly DependencyProperty IsValidProperty =
            DependencyProperty.Register("IsValid",
                typeof(bool),
                typeof(TokenItem),
                new PropertyMetadata(false));

        public static readonly DependencyProperty IsStickyProperty =
            DependencyProperty.Register("IsSticky",
                typeof(bool),
                typeof(TokenItem),
                new PropertyMetadata(false));

        /// <summary>
        /// Key defaults to null, and nothing in this class requires it to be set or unique.
        /// </summary>
        public static readonly DependencyProperty KeyProperty =
            DependencyProperty.Register("Key",
                typeof(string),
                typeof(TokenItem),
                new PropertyMetadata(null));


        /// <summary>
        /// WPF calls the change callback only when the value actually changes, so setting
        /// IsSelected to its current value raises neither event.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected",
            typeof(bool),
            typeof(TokenItem), new PropertyMetadata(false, (o, args) => ((TokenItem)o).IsSelectedPropertyChanged(args)));

        static TokenItem()
        {
            // This OverrideMetadata call tells the system that this element wants to provide
            // a style that is different than its base class.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TokenItem), new FrameworkPropertyMetadata(typeof(TokenItem)));
        }

        public TokenItem()
        {
            // Wiring Click in the constructor lets each instance toggle itself without needing a
            // template or command.
            this.Click += new RoutedEventHandler(TokenItemClick);
        }

        private void TokenItemClick(object sender, RoutedEventArgs e)
        {
            // This toggles rather than sets, so a second click deselects, and the change then
            // reaches IsSelectedPropertyChanged.
            this.IsSelected = !this.IsSelected;
        }

        public bool IsValid
        {
            get { return (bool)GetValue(IsValidProperty); }
            set { SetValue(IsValidProperty, value); }
        }

        public bool IsSticky
        {
            get { return (bool)GetValue(IsStickyProperty); }
            set { SetValue(IsStickyProperty, value); }
        }

        public string Key
        {
            get { return (string)GetValue(KeyProperty); }
            set { SetValue(KeyProperty, value); }
        }

        void IsSelectedPropertyChanged(DependencyPropertyChangedEventArgs args)
        {
            // The default is false, so a new token starts unselected and its first click raises
            // Selected.
            if ((bool)args.NewValue)
            {
                this.RaiseSelected(EventArgs.Empty);
            }
            else
            {
                this.RaiseUnselected(EventArgs.Empty);
            }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public event EventHandler<EventArgs> Selected;

        protected void RaiseSelected(EventArgs e)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            var handler = this.Selected;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<EventArgs> Unselected;

        protected void RaiseUnselected(EventArgs e)
        {
            var handler = this.Unselected;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
