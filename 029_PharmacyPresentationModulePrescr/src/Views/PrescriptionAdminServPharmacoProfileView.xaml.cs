/*
 * Completes a partial WPF user control whose visual content comes entirely from its XAML file, so
 * this class only makes sure that content is instantiated when the control is constructed.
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
using Pharmacy.Presentation.Views;

#endregion Using

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PrescriptionAdminServPharmacoProfileView : UserControl
    {
        /// <summary>
        /// Takes no parameters, which XAML and type-based view creation both need.
        /// </summary>
        public PrescriptionAdminServPharmacoProfileView()
        {
            // Builds the declared element tree; without this call the control renders nothing and
            // named fields remain unset.
            InitializeComponent();
        }
    }
}
