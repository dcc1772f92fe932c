/*
 * Checks at startup whether this client matches the version the server supports. It first
 * publishes a boot progress message through the injected event manager. It then asks the
 * version-control client, resolved from the service locator, for the server's supported version.
 * Finally it compares that version with the entry assembly's file version.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.VersionControl;
using Infrastructure.Proxy;
using Infrastructure.WPF.PrismEvent;
using CommonServiceLocator;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Resources;
using System.Diagnostics;
using System.Reflection;
using PharmacyGlobal = Pharmacy.Presentation.Resources.Global;

namespace Pharmacy.Presentation.Context
{
    public class VersionManager : IVersionManager
    {
        #region Dependencies

        private readonly IEventManager _eventManager;

        public VersionManager(IEventManager eventManager)
        {
            _eventManager = eventManager;
        }

        #endregion

        #region Version Control

        /// <summary>
        /// Returns true when the server supported version equals the file version of the
        /// client; otherwise false.
        /// </summary>
        public bool CheckIfVersionIsCompatible()
        {
            _eventManager.Publish(new BootEvent
            {
                Title = PharmacyGlobal.LoadProgress,
                Message = PharmacyGlobal.CheckingVersion,
                IsModuleInit = false
            });

            // The version-control client is resolved from the service locator on each call rather
            // than injected through the constructor.
            var serverInfo = ServiceLocator.Current.GetInstance<IVersionControlServiceSimpleClient>().GetServerSupportedVersion();
            // FileVersion is read from the entry assembly's Win32 version resource, which can
            // differ from its assembly version.
            var version = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion;

            return serverInfo.ServerVersion.Equals(version);
        }

        #endregion Version Control
    }
}
