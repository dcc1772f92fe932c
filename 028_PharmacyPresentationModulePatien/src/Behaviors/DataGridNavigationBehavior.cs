/*
 * Adds keyboard handling to a patient result DataGrid. Arrow and page keys move the selection
 * through NavigationBehaviorHelper, and Return hands the selected patient to the grid's data
 * context. Single letter, Space and Backspace keys released in the grid are redirected into an
 * optional filter TextBox as synthesized text input. The behavior also watches the ItemsSource
 * property so it can subscribe to collection changes from each new source. Return expects the
 * DataContext to be a PatientSearchViewModel, because it casts it directly.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.Behaviors {
    public class DataGridNavigationBehavior: Behavior<DataGrid> {
        public const string FilterTextBoxPropertyName = "FilterTextBox";
        /// <summary>
        /// The default is null, in which case typed keys are not redirected anywhere.
        /// </summary>
        public static readonly DependencyProperty FilterTextBoxProperty = DependencyProperty.Register(FilterTextBoxPropertyName, typeof(TextBox), typeof(DataGridNavigationBehavior), new UIPropertyMetadata(null));

        protected override void OnAttached() {
            base.OnAttached();
            AssociatedObject.PreviewKeyDown                                             += AssociatedObjectPreviewKeyDown;
            AssociatedObject.PreviewKeyUp                                               += AssociatedObjectPreviewKeyUp;
            // This handler is removed in OnDetaching, so the subscription lasts only while the behavior is attached.
            TypeDescriptor.GetProperties(AssociatedObject)["ItemsSource"].AddValueChanged(AssociatedObject, ItemsSourceChanged);
            
        }

        protected override void OnDetaching() {
            TypeDescriptor.GetProperties(AssociatedObject)["ItemsSource"].RemoveValueChanged(AssociatedObject, ItemsSourceChanged);
            base.OnDetaching();
        }

        /// <summary>
        /// This runs on every ItemsSource change, and only sources that raise collection-change
        /// notifications are subscribed to; plain lists are skipped.
        /// </summary>
        private void ItemsSourceChanged(object sender, EventArgs e) {
            if (!(AssociatedObject.ItemsSource is INotifyCollectionChanged)) {
                return;
            }
            INotifyCollectionChanged observableCollection = AssociatedObject.ItemsSource as INotifyCollectionChanged;
            observableCollection.CollectionChanged += CollectionCollectionChanged;
        }

        void CollectionCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
        }


        public TextBox FilterTextBox {
            get { return (TextBox)GetValue(FilterTextBoxProperty); }
            set { SetValue(FilterTextBoxProperty, value); }
        }

        #region PREVIEW
        /// <summary>
        /// HandleUpDown runs first and marks the navigation keys handled. Return is also marked
        /// handled, so the DataGrid does not apply its own Return handling.
        /// </summary>
        private void AssociatedObjectPreviewKeyDown(object sender, KeyEventArgs e) {
            NavigationBehaviorHelper.HandleUpDown(AssociatedObject, e);
            if (e.Key == Key.Return || e.Key == Key.Return) {
                e.Handled = true;
                // An index of -1 means nothing is selected, so Return does nothing. After the view
                // model is notified, the selection is cleared, so a repeated Return does nothing
                // until a row is chosen again.
                if (AssociatedObject.SelectedIndex != -1) {
                    ((PatientSearchViewModel)AssociatedObject.DataContext).NotifyViewportManagerOfDoubleClick(AssociatedObject.SelectedItem as PatientDataModel);
                    AssociatedObject.SelectedIndex = -1;
                }
            }
        }

        private void AssociatedObjectPreviewKeyUp(object sender, KeyEventArgs e) {
            Key key = e.Key;
         
            // Only single-character key names pass, plus Space and Backspace. Key.A ("A") is
            // forwarded, while Key.D5 ("D5"), Key.NumPad1 and Key.Enter are not, so digits are
            // never redirected.
            if (e.Key.ToString().Length>1 && e.Key!=Key.Space && key != Key.Back) {
                return;
            }
            if (FilterTextBox == null) {
                return;
            }

            // The text box must have focus first, because the synthesized composition targets
            // Keyboard.FocusedElement.
            FilterTextBox.Focus();
            if (key != Key.Back) {
                string character = e.Key==Key.Space?" ":key.ToString();
                // Moving the caret to the end makes the character append rather than insert at the
                // old caret position.
                FilterTextBox.CaretIndex = FilterTextBox.Text.Length;
                var textCompositionEventArgs = new TextCompositionEventArgs(Keyboard.PrimaryDevice,
                                                                            new TextComposition(InputManager.Current, Keyboard.FocusedElement, character.ToLower()))
                                               {
                                                   RoutedEvent = UIElement.TextInputEvent
                                               };

                // ProcessInput raises TextInput on the focused box as though the lowercased
                // character had been typed, so the box's own text handling runs.
                InputManager.Current.ProcessInput(textCompositionEventArgs);
            } else {
                // Backspace rebuilds the text without its last character: it clears the box and
                // re-enters the rest as one composition. For example, "smith" becomes "smit", and
                // empty text returns early.
                string text = FilterTextBox.Text;
                if (text.Length < 1) {
                    return;
                }
                text = text.Substring(0, text.Length - 1);
                FilterTextBox.Clear();
                var textCompositionEventArgs = new TextCompositionEventArgs(Keyboard.PrimaryDevice, new TextComposition(InputManager.Current, Keyboard.FocusedElement, text)) {
                    RoutedEvent = UIElement.TextInputEvent
                };
                InputManager.Current.ProcessInput(textCompositionEventArgs);
            }
        }

        #endregion
    }
}
