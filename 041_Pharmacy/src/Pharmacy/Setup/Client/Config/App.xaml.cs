using System.IO;
using System.Reflection;
using System.Windows;
using Pharmacy.Setup.Client.Config.Helper;
using Pharmacy.Setup.Client.Config.Manager;

namespace Pharmacy.Setup.Client.Config
{
    /// <summary>
    /// Interaction logic for App.xaml: reads the parameters, then shows the help, cleans up,
    /// configures quietly or opens the settings window.
    /// </summary>
    public partial class App : Application
    {
        #region Events Commands

        /// <summary>
        /// Handles the Startup event of the Application control
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            PharmacySetupClientConfigLoggerHelper.Clean();
            ParametersManager.Parse(e.Args);

            if (ParametersManager.DisplayHelp)
            {
                MessageBox.Show(ParametersManager.DisplayHelpMessage);
                Shutdown(0);
                return;
            }

            // The configured applications stand in the folder of this program, as for the settings window.
            var configManager = new ConfigManager(new DirectoryInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)));

            if (ParametersManager.CleanUp)
            {
                configManager.Cleanup();
                Shutdown(0);
                return;
            }

            if (ParametersManager.IsQuiet)
            {
                // No UI: the previous values, overridden by the parameters, are saved at once.
                configManager.Initialize();
                configManager.Configure();
                Shutdown(0);
                return;
            }

            new MainWindow().Show();
        }

        #endregion Events Commands
    }
}
