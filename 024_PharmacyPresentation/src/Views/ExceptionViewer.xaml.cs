using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for ExceptionViewer.xaml
    /// </summary>
    public partial class ExceptionViewer : UserControl
    {
        /// <summary>
        /// This view holds no logic beyond loading its XAML.
        /// </summary>
        public ExceptionViewer()
        {
            InitializeComponent();
        }
    }
}
