/*
 * Keeps the prescription detail view in step with its PrescriptionViewModel. On each DataContext
 * change it moves its ResetScrollPrescriptionView subscription from the old view model to the new
 * one. When that event fires, it queues a scroll to the top of the enclosing ScrollViewer. When
 * the product search or Rx number box gains focus, it fills that box with keystrokes held in the
 * view model's KeysBuffer for the active workflow.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.Helpers;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    ///   Interaction logic for PrescriptionDetailView.xaml
    /// </summary>
    public partial class PrescriptionDetailView : UserControl
    {
        #region Constructors

        public PrescriptionDetailView()
        {
            InitializeComponent();
            DataContextChanged += PrescriptionDetailViewDataContextChanged;
        }

        private void PrescriptionDetailViewDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Detaching from the previous view model stops it from triggering scrolls in this view
            // after it is replaced.
            if (e.OldValue is PrescriptionViewModel prescriptionViewModelOld)
                prescriptionViewModelOld.ResetScrollPrescriptionView -= ResetScrollPrescriptionView;

            if (e.NewValue is PrescriptionViewModel prescriptionViewModelNew)
                prescriptionViewModelNew.ResetScrollPrescriptionView += ResetScrollPrescriptionView;
        }

        private void ResetScrollPrescriptionView(object sender, EventArgs e)
        {
            Action action = GoToTop;
            // BeginInvoke queues the scroll on the view's dispatcher instead of running it inside
            // the event raise.
            Dispatcher.BeginInvoke(action);
        }

        private void GoToTop()
        {
            // The DataContext can change before the queued call runs, so the view model type is
            // checked again.
            if (!(DataContext is PrescriptionViewModel))
                return;
            var scrollViewer = UI.TryFindParent<ScrollViewer>(this);
            scrollViewer?.ScrollToHome();
            BringIntoView();
        }

        private void SetBufferingText(RxCreationFocusField rxCreationFocusField, TextBox textBox)
        {
            var prescriptionViewModel = DataContext as PrescriptionViewModel;
            // Text is restored only into the box matching the field the view model has marked as
            // the creation focus target.
            if (prescriptionViewModel == null || prescriptionViewModel.RxCreationFocusField != rxCreationFocusField)
                return;
            KeysBuffer keysBuffer = prescriptionViewModel.GetKeysBuffer();
            if (!keysBuffer.SessionStarted)
                return;
            // Guid.Empty is used as the buffer key when no workflow is active.
            Guid workflowKey = prescriptionViewModel.ActiveWorkflow != null ? (Guid)prescriptionViewModel.ActiveWorkflow.Key : Guid.Empty;
            int caretIndex;
            string buffer = keysBuffer.GetBuffer(workflowKey, out caretIndex);
            if (string.IsNullOrEmpty(buffer))
                return;
            textBox.Text = buffer;
            // The caret is clamped to the text. For buffer "ABC" (length 3), a caretIndex of 5 or
            // -1 puts the caret at 3, and 1 puts it at 1.
            if (caretIndex < 0 || caretIndex > textBox.Text.Length)
                textBox.CaretIndex = textBox.Text.Length;
            else
                textBox.CaretIndex = caretIndex;
        }

        private void ProductSearch_GotFocus(object sender, RoutedEventArgs e)
        {
            SetBufferingText(RxCreationFocusField.BrandName, ProductSearch.InternalTextBox);
        }

        private void RxNumberTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            SetBufferingText(RxCreationFocusField.RxNumber, RxNumberTextBox);
        }

        private void WrittenDateDatePicker_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
        }

        #endregion
    }
}
