namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Fills a region with nothing, for the provinces where its screen does not apply.
    /// </summary>
    public partial class EmptyView
    {
        public EmptyView()
        {
            InitializeComponent();
        }
    }
}
