namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for AuthorizationGridView.xaml
    /// </summary>
    public partial class AuthorizationGridView
    {
        /// <summary>
        /// Read-only authorization grid with an add button and an editor popup.
        /// </summary>
        public AuthorizationGridView()
        {
            InitializeComponent();
        }
    }
}
