/*
 * Keeps a DataGrid's GroupStyle collection in step with two bindable properties. When ShouldGroup
 * is true and a GroupStyle is set, the grid holds exactly that one style; otherwise the collection
 * is emptied. Attaching the behavior and changing either property both run the static Refresh, so
 * the result is the same whichever happens first.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;


namespace Pharmacy.Presentation.Module.Patient.Behaviors {
    public class DataGridGroupStyleBehavior: Behavior<DataGrid> {
        /// <summary>
        /// Both properties share OnChanged, so changing either one reapplies the whole grouping
        /// state from both values.
        /// </summary>
        public static readonly DependencyProperty ShouldGroupProperty = DependencyProperty.Register("ShouldGroup", typeof(bool), typeof(DataGridGroupStyleBehavior), new PropertyMetadata(OnChanged));
        public static readonly DependencyProperty GroupStyleProperty  = DependencyProperty.Register("GroupStyle", typeof(GroupStyle), typeof(DataGridGroupStyleBehavior), new PropertyMetadata(OnChanged));

        protected override void OnAttached() {
            base.OnAttached();
            // Values set before attachment reached Refresh while AssociatedObject was still null
            // and returned early, so they take effect only here.
            Refresh(this);
        }

        public bool ShouldGroup {
            get { return (bool)GetValue(ShouldGroupProperty); }
            set { SetValue(ShouldGroupProperty, value); }
        }

        public GroupStyle GroupStyle {
            get { return (GroupStyle)GetValue(GroupStyleProperty); }
            set { SetValue(GroupStyleProperty, value); }
        }

        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var behavior = d as DataGridGroupStyleBehavior;
            Refresh(behavior);
        }

        private static void Refresh(DataGridGroupStyleBehavior behavior) {
            if (behavior == null) {
                return;
            }
            DataGrid grid = behavior.AssociatedObject;

            if (grid == null) {
                return;
            }
            if (grid.GroupStyle == null) {
                return;
            }
            if (behavior.ShouldGroup && behavior.GroupStyle != null) {
                // The comparison is by reference, and the collection is rebuilt only when it
                // differs. For example, a grid holding [A, B], where A is the behavior's style,
                // has a Count of 2 and is reset to [A].
                if (grid.GroupStyle.Count != 1 || grid.GroupStyle[0] != behavior.GroupStyle) {
                    grid.GroupStyle.Clear();
                    grid.GroupStyle.Add(behavior.GroupStyle);
                }
            } else {
                // This branch runs when ShouldGroup is false or no style is set, and it also
                // removes styles that were added by other code.
                if (grid.GroupStyle.Count > 0) {
                    grid.GroupStyle.Clear();
                }
            }
        }

    }
}
