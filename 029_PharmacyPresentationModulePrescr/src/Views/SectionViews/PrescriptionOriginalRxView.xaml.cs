namespace Pharmacy.Presentation.Module.Prescription.Views.SectionViews
{
    using System.Windows.Controls;

    /// <summary>
    /// Original prescription section of the DIS detail view; its province variants are
    /// PrescriptionOriginalRxSectionViewQC and PrescriptionOriginalRxSectionViewNL.
    /// </summary>
    public partial class PrescriptionOriginalRxView : UserControl
    {
        public PrescriptionOriginalRxView()
        {
            this.InitializeComponent();
        }
    }
}
