namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for IndicationCodeSearchView.xaml
    /// </summary>
    public partial class IndicationCodeSearchView
    {
        /// <summary>
        /// Single search box; no behaviour beyond loading the XAML.
        /// </summary>
        public IndicationCodeSearchView()
        {
            InitializeComponent();
        }
    }
}
