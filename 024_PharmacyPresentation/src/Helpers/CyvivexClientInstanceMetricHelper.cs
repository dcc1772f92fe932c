/*
 * Reports this workstation's tenant name and workstation id to a client stats service proxy
 * resolved from the Unity container: once when registering and once when unregistering. A static
 * flag records whether registration has been attempted. The user context saved during registration
 * is reused by unregister, so registration must come first for unregister to send anything.
 * Failures are logged with the FailedToSendStats code and are not rethrown.
 */
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.Interface;
using CommonServiceLocator;
using Unity;
using System;
using System.Threading.Tasks;

namespace Pharmacy.Presentation.Helpers
{
    public static class CyvivexClientInstanceMetricHelper
    {
        private static bool _isRegistered = false;
        private static IUserContext _userContext { get; set; }

        public static void RegisterCyvivexInstance(IUserContext userContext)
        {
            // Registration runs on a thread-pool task, so the caller returns before the service
            // call finishes, and the exception handler below runs on that task.
            Task.Run(() =>
            {
                if (_isRegistered)
                {
                    return;
                }

                try
                {
                    // The flag is set before the service call, so a failed call still counts as
                    // registered and later register calls return early.
                    _isRegistered = true;
                    _userContext = userContext;

                    var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
                    var service = container.Resolve<ICyvivexClientStatsServiceProxy>();
                    service.RegisterCyvivexInstance(_userContext.TenantName, _userContext.WorkstationUid);
                }
                catch (Exception ex)
                {
                    var appLogger = GlobalContainer.Unity.Resolve<IApplicationLogger>();
                    appLogger.LogError(ex, ErrorCode.FailedToSendStats, userContext);
                }
            });
        }

        public static void UnRegisterCyvivexInstance()
        {
            // Returns without any call when no registration was attempted, because _userContext is
            // only set by a registration.
            if (!_isRegistered)
            {
                return;
            }

            try
            {
                _isRegistered = false;

                var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
                var service = container.Resolve<ICyvivexClientStatsServiceProxy>();
                service.UnRegisterCyvivexInstance(_userContext.TenantName, _userContext.WorkstationUid);

            }
            catch (Exception ex)
            {
                var appLogger = GlobalContainer.Unity.Resolve<IApplicationLogger>();
                appLogger.LogError(ex, ErrorCode.FailedToSendStats, _userContext);
            }
        }
    }
}
