/*
 * Code-behind for a save/cancel button bar user control. It loads its XAML, gets its view model
 * from ViewModelCreator, and tells the Prism region to keep the view alive.
 */
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Unity;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientCarePlanNoteSaveCancelButtonBarView : UserControl, IRegionMemberLifetime
    {
        public PatientCarePlanNoteSaveCancelButtonBarView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PatientCarePlanNoteSaveCancelButtonsViewModel>();
        }

        #region IRegionMemberLifetime Members

        /// <summary>
        /// Returning true makes Prism keep this view in its region after it is deactivated, so the
        /// same instance and data context are reused.
        /// </summary>
        public bool KeepAlive
        {
            get { return true; }
        }

        #endregion
    }
}
