#region Namespaces

using System.Windows;
using System.Windows.Controls;

using Pharmacy.Presentation.Container.Interface.Patient;

#endregion

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    ///     Partial Class PatientDetailCoverageView Defining Interaction logic for PatientDetailCoverageView.xaml.
    /// </summary>
    public partial class PatientDetailCoverageView : UserControl
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public PatientDetailCoverageView()
        {
            // Only loads the XAML; this view has no other code-behind logic.
            InitializeComponent();
        }
    }


    /// <summary>
    ///     Interaction logic for ReactionSearchAutoComplete.xaml
    /// </summary>
    public partial class ReactionSearchAutoComplete : UserControl
    {
        /// <summary>
        /// Only loads the XAML; no other code-behind logic.
        /// </summary>
        public ReactionSearchAutoComplete()
        {
            InitializeComponent();
        }
    }
}
