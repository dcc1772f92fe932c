/*
 * Code-behind for the patient care-provider view. When the editor dialog opens, it moves logical
 * and keyboard focus into the health-professional view and takes the dialog's repeat buttons out
 * of focus.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Infrastructure.WPF.Helpers;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientDetailCareProviderView.xaml
    /// </summary>
    public partial class PatientDetailCareProviderView : UserControl
    {
        public PatientDetailCareProviderView()
        {
            InitializeComponent();
        }

        private void CareProviderEditorDialog_OnIsOpenChanged(object sender, RoutedEventArgs e)
        {
            // Nothing is done when the dialog has just closed.
            if (!CareProviderEditorDialog.IsOpen)
                return;

            FocusManager.SetFocusedElement(FocusManager.GetFocusScope(HealthProfessionalView), HealthProfessionalView);
            Keyboard.Focus(HealthProfessionalView);
            // Setting Focusable to false lets keyboard navigation skip the repeat buttons inside
            // the dialog.
            UI.GetVisualDescendents<RepeatButton>(CareProviderEditorDialog.Child)
                    .Where(s => s.Focusable)
                    .ToList()
                    .ForEach(s => s.Focusable = false);
        }
    }
}
