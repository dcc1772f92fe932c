/*
 * Registers the service at install time so that it runs under the LocalSystem account and starts
 * automatically, taking its name, display name and description from the static fields.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Pharmacy.FaxAgent
{
    [RunInstaller(true)]
    public class PharmacyFaxAgentInstaller : Installer
    {
        /// <summary>
        /// These fields are read when InitializeComponent runs in the constructor, so later changes
        /// do not reach an existing installer.
        /// </summary>
        public static string ServiceName = "Pharmacy.FaxAgent";
        public static string DisplayName = "SYRAFEN Fax Agent Service";
        public static string ServiceDescription = "SYRAFEN Fax Agent Service";

        private IContainer components;
        private ServiceProcessInstaller faxProcessInstaller;
        private ServiceInstaller faxServiceInstaller;


        public PharmacyFaxAgentInstaller()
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
            faxProcessInstaller = new ServiceProcessInstaller();
            faxServiceInstaller = new ServiceInstaller();

            faxProcessInstaller.Account = ServiceAccount.LocalSystem;

            faxServiceInstaller.DisplayName = DisplayName;
            faxServiceInstaller.Description = ServiceDescription;
            faxServiceInstaller.StartType = ServiceStartMode.Automatic;
            faxServiceInstaller.ServiceName = ServiceName;

            Installers.AddRange(new Installer[]
            { faxProcessInstaller, faxServiceInstaller}
            );
        }
    }
}
