/*
 * Lets the patient search TextBox drive the result grid. Arrow and page keys pressed in the box go
 * to NavigationBehaviorHelper with the grid set in FilteredGrid, so the selection moves while
 * typing stays in the box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Pharmacy.Presentation.Module.Patient.Behaviors {
    public class PatientSearchFieldNavigationBehavior : Behavior<TextBox> {
        public const string FilteredGridPropertyName = "FilteredGrid";
        /// <summary>
        /// The change callback does nothing. When FilteredGrid is null, navigation keys are still
        /// marked handled but the selection does not move.
        /// </summary>
        public static readonly DependencyProperty FilteredGridProperty = DependencyProperty.Register(FilteredGridPropertyName, typeof(DataGrid), typeof(PatientSearchFieldNavigationBehavior), new UIPropertyMetadata(null, (s, e) => { }));
        
        public DataGrid FilteredGrid {
            get { return (DataGrid)GetValue(FilteredGridProperty); }
            set { SetValue(FilteredGridProperty, value); }
        }

        protected override void OnAttached() {
            base.OnAttached();
            AssociatedObject.PreviewKeyDown += AssociatedObjectPreviewKeyDown;
        }

        private void AssociatedObjectPreviewKeyDown(object sender, KeyEventArgs e) {
            NavigationBehaviorHelper.HandleUpDown(FilteredGrid, e);
        }
    }
}
