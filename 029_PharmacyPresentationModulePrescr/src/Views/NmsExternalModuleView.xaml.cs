/*
 * Backs a WPF user control defined in XAML, and it adds no logic of its own beyond building the
 * visual tree declared in that markup.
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
    public partial class NmsExternalModuleView : UserControl
    {
        /// <summary>
        /// Creating an instance is enough to get a ready control, since no setup arguments are
        /// taken.
        /// </summary>
        public NmsExternalModuleView()
        {
            // Loads the XAML markup into this instance; skipping it would leave an empty control
            // with no content.
            InitializeComponent();
        }
    }
}
