/*
 * Only loads the XAML; it sets no DataContext in code, so any binding source comes from the XAML
 * or a DataContext inherited from a parent element.
 */
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Infrastructure.WPF.TextDecoratorControl;
using Microsoft.Practices.ObjectBuilder2;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    ///     Interaction logic for GroupListView.xaml
    /// </summary>
    public partial class GroupListView
    {
        public GroupListView()
        {
            InitializeComponent();
        }
    }
}
