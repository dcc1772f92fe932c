using System.Threading;
using Infrastructure.Common.Thread;
using Infrastructure.Proxy;

namespace Infrastructure.Server.BackGroundThread
{
    public class ServerBackgroundThreadParameters : BackgroundThreadParameters
    {
        public ServerBackgroundThreadParameters(ThreadStart backgroundThreadStart, int millisecondToWait, ThreadPriority priority = ThreadPriority.Normal,
            ThreadAffinityGroup threadAffinity = ThreadAffinityGroup.InteractiveAffinity)
            : base(backgroundThreadStart, millisecondToWait, priority)
        {
            ThreadAffinityGroup = threadAffinity;
        }

        public ServerBackgroundThreadParameters(ParameterizedThreadStart backgroundThreadStart, int millisecondToWait,
            ThreadPriority priority = ThreadPriority.Normal, ThreadAffinityGroup threadAffinity = ThreadAffinityGroup.InteractiveAffinity) : base(backgroundThreadStart, millisecondToWait, priority)
        {
            ThreadAffinityGroup = threadAffinity;
        }

        public ThreadAffinityGroup ThreadAffinityGroup { get; set; }
        public IPharmacyCdmServiceSimpleClient PharmacyService { get; set; }
    }
}
