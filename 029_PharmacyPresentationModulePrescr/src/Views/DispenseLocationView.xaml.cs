/*
 * Supplies the code-behind for a WPF user control whose layout is declared in its XAML, and its
 * only runtime work is loading that markup when an instance is created.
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
    public partial class LocationDetailViewQC : UserControl
    {
        /// <summary>
        /// Parameterless, so XAML hosts and containers that build views by type can create it
        /// directly.
        /// </summary>
        public LocationDetailViewQC()
        {
            // Must run before anything touches the control's named elements, which stay null until
            // the markup has been loaded.
            InitializeComponent();
        }
    }
}
