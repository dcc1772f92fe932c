/*
 * Code-behind whose constructor does nothing but build the XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Unity;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;

namespace Pharmacy.Presentation.Views
{
    public partial class PatientAddressEHRView
    {
        public PatientAddressEHRView()
        {
            InitializeComponent();
        }
    }
}
