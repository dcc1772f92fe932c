using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Pharmacy.Presentation.Shell.Restarter.Views;

namespace Pharmacy.Presentation.Shell.Restarter
{
    /// <summary>
    /// Interaction logic for App.xaml: started by ApplicationExtension.RunRestarter, it restarts the
    /// application once its caller has ended.
    /// </summary>
    public partial class App : Application
    {
        #region Events Commands

        /// <summary>
        /// Handles the Startup event of the Application control
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // With a new version, the message stays up while the caller closes.
            if (e.Args.Skip(3).Contains(ApplicationExtension.NewVersionArgument))
            {
                var messageView = new MessageView();
                messageView.Show();
            }

            Task.Run(() => ApplicationExtension.Restart(e.Args).Dispose())
                .ContinueWith(task => Shutdown(task.IsFaulted ? -1 : 0), TaskScheduler.FromCurrentSynchronizationContext());
        }

        #endregion Events Commands
    }
}
