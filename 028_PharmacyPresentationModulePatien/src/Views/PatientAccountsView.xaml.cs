/*
 * WPF user control code-behind whose constructor only loads its markup-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// PatientAccountsView.xaml 的交互逻辑
    /// </summary>
    public partial class PatientAccountsView : UserControl
    {
        public PatientAccountsView()
        {
            // Must run first in the constructor; named XAML elements stay null until it returns.
            InitializeComponent();
        }
    }
}
