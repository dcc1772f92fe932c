/*
 * When the care provider editor popup opens, keyboard focus moves to HealthProfessionalView. Every
 * focusable RepeatButton inside the popup is then made unfocusable, so tab traversal skips them.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Infrastructure.WPF.Helpers;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    ///   Interaction logic for PrescriptionPrescriberView.xaml
    /// </summary>
    public partial class PrescriptionPrescriberView
    {
        #region Constructors

        public PrescriptionPrescriberView()
        {
            InitializeComponent();
        }

        private void CareProviderEditorDialog_OnIsOpenChanged(object sender, RoutedEventArgs e)
        {
            if (CareProviderEditorDialog.IsOpen)
            {
                //make sure the expander button doesn't receive focus on tab-keyboard traversal
                FocusManager.SetFocusedElement(FocusManager.GetFocusScope(HealthProfessionalView), HealthProfessionalView);
                Keyboard.Focus(HealthProfessionalView);

                // ToList collects the buttons before their Focusable flags are changed. Nothing
                // shown here restores the flags when the popup closes.
                CareProviderEditorDialog.Child.GetVisualDescendents<RepeatButton>().Where(s => s.Focusable).ToList().ForEach(s => s.Focusable = false);
            }
        }

        #endregion
    }
}
