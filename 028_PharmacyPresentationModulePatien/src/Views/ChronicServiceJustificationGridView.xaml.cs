/*
 * Code-behind for a WPF user control; constructing it just loads the layout declared in its
 * markup, with no further logic.
 */
using Pharmacy.Presentation;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// ChronicServiceJustificationGridView User Control Interaction Logic
    /// </summary>
    public partial class ChronicServiceJustificationGridView : UserControl
    {
        public ChronicServiceJustificationGridView()
        {
            // Elements named in the markup exist only after this call, so it must come before any
            // code that uses them.
            InitializeComponent();
        }
    }
}
