/*
 * Provides a WPF user control's code-behind, whose single job is loading the layout declared in
 * the accompanying XAML when the control is created.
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
    public partial class PrescriptionAdminServVaccineView : UserControl
    {
        /// <summary>
        /// No work happens here besides markup loading, so construction is cheap and has no side
        /// effects of its own.
        /// </summary>
        public PrescriptionAdminServVaccineView()
        {
            // Instantiates the elements declared in XAML for this control, and it is needed before
            // the control can be shown.
            InitializeComponent();
        }
    }
}
