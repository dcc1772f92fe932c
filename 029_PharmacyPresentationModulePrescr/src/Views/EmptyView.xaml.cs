namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Fills a DIS tab with nothing, for the provinces that have no view of it.
    /// </summary>
    public partial class EmptyView
    {
        public EmptyView()
        {
            InitializeComponent();
        }
    }
}
