/*
 * A WPF window whose constructor only loads its XAML-defined content.
 */
namespace Pharmacy.Presentation.Shell.Restarter.Views {
    
    /// <summary>
    /// MessageView
    /// </summary>
    public partial class MessageView : System.Windows.Window {
        
        public MessageView() {
            // Named XAML elements are null until this call runs.
            InitializeComponent();
        }
    }
}
