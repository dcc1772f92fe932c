/*
 * Names the start modes available when configuring a Windows service.
 */
using System.ServiceProcess;

namespace Pharmacy.Setup.Client.Config.Manager
{
    public enum WindowServiceStartMode
    {
        Automatic,
        AutomaticDelayed,
        Manual,
        Disabled
    }
}
