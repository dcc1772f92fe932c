using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionSIGView.xaml.
    /// </summary>
    public partial class PrescriptionSIGView
    {
        /// <summary>
        /// Initializes a new instance of the PrescriptionSIGView class.
        /// </summary>
        public PrescriptionSIGView()
        {
            InitializeComponent();
            // The preview (tunnelling) event sees Enter before the focused child control can
            // consume it.
            PreviewKeyDown += OnPreviewKeyDown;
        }

        #region Methods

        /// <summary>
        /// Here when the user presses Enter, we execute the save schedule command
        /// through the SaveScheduleButton.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // When the DataContext is not a PrescriptionViewModel or is null, Enter passes through
            // untouched.
            var dataContext = DataContext as PrescriptionViewModel;

            if (dataContext != null)
            {
                // Handled takes whatever SaveOnEnter returns, so a false result lets the key keep
                // routing to the focused control.
                e.Handled = ViewHelper.SaveOnEnter(
                    e,
                    SaveScheduleButton,
                    dataContext.DetailDosageSaveScheduleCommand.CanExecute,
                    dataContext.DetailDosageSaveScheduleCommand.Execute);
            }
        }

        /// <summary>
        /// On the combobox got focus, we open the dropdown.
        /// </summary>
        /// <param name="sender">Object generating the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnComboBoxGotFocus(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                var combobox = sender as ComboBox;
                if (combobox != null)
                {
                    // Forces the template to be applied so that PART_EditableTextBox can be found
                    // below.
                    combobox.UpdateLayout();
                    ((PrescriptionViewModel)DataContext).IsDetailDosageDropDownOpen = true;

                    // PART_EditableTextBox exists only in an editable combo box template.
                    // Otherwise FindName gives null and no length limit is set.
                    var textBox = combobox.Template.FindName("PART_EditableTextBox", combobox) as TextBox;
                    if (textBox != null)
                    {
                        // Caps typed dosage text at 200 characters.
                        textBox.MaxLength = 200;
                    }
                }
            }
        }

        /// <summary>
        /// Here in the case of mouse down , we display the dropdown.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void OnComboBoxPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Walks up from the clicked element. The dropdown is opened only for clicks that land
            // inside a TextBox, and other clicks leave IsDetailDosageDropDownOpen as it was.
            DependencyObject clickedElement = e.OriginalSource as DependencyObject;
            while (clickedElement != null && !(clickedElement is TextBox))
            {
                clickedElement = VisualTreeHelper.GetParent(clickedElement);
            }

            if (clickedElement != null)
            {
                ((PrescriptionViewModel)DataContext).IsDetailDosageDropDownOpen = true;
            }
        }

        /// <summary>
        /// On the SchedulePopupGrid IsVisible change, we try to focus on the popup.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">The data related to this event.</param>
        private void OnSchedulePopupGridIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Deferred to Input priority so the popup grid is laid out and shown before focus is
            // moved into it.
            Dispatcher.BeginInvoke(new Action(FocusTheShedulePopup), System.Windows.Threading.DispatcherPriority.Input);
        }

        /// <summary>
        /// We focus on the SchedulePopup.
        /// </summary>
        private void FocusTheShedulePopup()
        {
            // Also reached when the grid is hidden; focus is moved only while it is visible.
            if (SchedulePopupGrid.IsVisible)
            {
                SchedulePopupGrid.MoveFocus(new TraversalRequest(FocusNavigationDirection.Down));
            }
        }

        /// <summary>
        /// On the TranslationPopupGrid IsVisible change, we schedule the translation popup focus handling.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">The data related to this event.</param>
        private void OnTranslationPopupGridIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(FocusTheTranslationPopup), System.Windows.Threading.DispatcherPriority.Input);
        }

        /// <summary>
        /// The translation popup keeps the current focus.
        /// </summary>
        private void FocusTheTranslationPopup()
        {
        }
        #endregion Methods
    }
}
