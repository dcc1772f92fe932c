using System.ComponentModel;
using System.ServiceProcess;

namespace Pharmacy.DispenserAgent
{
    /// <summary>
    /// Installeur pour le service Dispenser Agent
    /// </summary>
    [RunInstaller(true)]
    public class PharmacyDispenserAgentInstaller : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Constructeur d'initialisation du service
        /// </summary>
        public PharmacyDispenserAgentInstaller()
        {
            // Installer is picked up by installation tools through RunInstaller(true).
            InitializeComponent();
        }

        #region Disposable

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Propriété de nom du service
        /// </summary>
        public static string ServiceName = "Pharmacy.DispenserAgent";

        /// <summary>
        /// Propriété de nom de l'affichage du service
        /// </summary>
        public static string DisplayName = "SYRAFEN Dispenser Agent Service";

        /// <summary>
        /// Propriété de description du service
        /// </summary>
        public static string ServiceDescription = "SYRAFEN Dispenser Agent Service";

        #region Composants

        private IContainer components;

        private ServiceProcessInstaller dispenserProcessInstaller;
        private ServiceInstaller dispenserServiceInstaller;

        /// <summary>
        /// Méthode permettant d'installer le service
        /// </summary>
        private void InitializeComponent()
        {
            // service process installer instance
            this.dispenserProcessInstaller = new ServiceProcessInstaller();
            this.dispenserServiceInstaller = new ServiceInstaller();

            // service process installer initialization
            this.dispenserProcessInstaller.Account = ServiceAccount.LocalSystem;

            // service installer initialization
            this.dispenserServiceInstaller.DisplayName = DisplayName;
            this.dispenserServiceInstaller.Description = ServiceDescription;
            this.dispenserServiceInstaller.StartType = ServiceStartMode.Automatic;
            this.dispenserServiceInstaller.ServiceName = ServiceName;

            // install instance
            this.Installers.AddRange(new System.Configuration.Install.Installer[] { this.dispenserProcessInstaller, this.dispenserServiceInstaller });
        }

        #endregion
    }
}
