/*
 * Backs a WPF user control with no behaviour beyond loading its XAML-declared layout at
 * construction.
 */
#region Using
using System.ComponentModel.Composition;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

using EO.WebBrowser;
using EO.WebBrowser.DOM;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using CommonServiceLocator;
using Unity;

using Pharmacy.Common;
using Pharmacy.DataContract;
using Pharmacy.Presentation;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Pharmacy.Presentation.Module.Prescription.Views;

using Xceed.Wpf.Toolkit;
#endregion Using

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class RxAccountView : UserControl
    {
        /// <summary>
        /// Hosts can create this with no arguments and receive a complete view.
        /// </summary>
        public RxAccountView()
        {
            // Loads the markup; any element lookup before this call would find nothing.
            InitializeComponent();
        }
    }
}
