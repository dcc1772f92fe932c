/*
 * Address view for a patient; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Common;

namespace Pharmacy.Presentation.Views
{
    public partial class PatientAddressView
    {
        public PatientAddressView()
        {
            InitializeComponent();
        }
    }
}
