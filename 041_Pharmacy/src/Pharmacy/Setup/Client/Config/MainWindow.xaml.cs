using System.Windows;

namespace Pharmacy.Setup.Client.Config
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml: the settings window of MainViewModel.
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Constructor
        public MainWindow()
        {
            this.InitializeComponent();
        }
        #endregion Constructor
    }
}
