/*
 * Registers the scanner agent with Windows at install time, using a process installer that runs it
 * under LocalSystem. A service installer gives it the name, display name and description from the
 * static fields and sets it to start automatically.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Pharmacy.ScannerAgent
{
    /// <summary>
    /// RunInstaller(true) lets installation tools such as installutil find and run this installer.
    /// </summary>
    [RunInstaller(true)]
    public class PharmacyScannerAgentInstaller : Installer
    {
        public static string ServiceName = "Pharmacy.ScanerAgent";
        public static string DisplayName = "SYRAFEN Scanner Agent Service";
        public static string ServiceDescription = "SYRAFEN Scanner Agent Service";

        private System.ServiceProcess.ServiceProcessInstaller pharmacyScannerAgentProcessInstaller;
        private System.ServiceProcess.ServiceInstaller pharmacyScannerAgentServiceInstaller;
        private System.ComponentModel.IContainer components;

        public PharmacyScannerAgentInstaller()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            pharmacyScannerAgentProcessInstaller = new ServiceProcessInstaller();
            pharmacyScannerAgentServiceInstaller = new ServiceInstaller();

            pharmacyScannerAgentProcessInstaller.Account = ServiceAccount.LocalSystem;
            pharmacyScannerAgentServiceInstaller.DisplayName = DisplayName;
            pharmacyScannerAgentServiceInstaller.Description = ServiceDescription;
            pharmacyScannerAgentServiceInstaller.StartType = ServiceStartMode.Automatic;
            pharmacyScannerAgentServiceInstaller.ServiceName = ServiceName;

            Installers.AddRange(new Installer[] { pharmacyScannerAgentProcessInstaller, pharmacyScannerAgentServiceInstaller });
        }
    }
}
