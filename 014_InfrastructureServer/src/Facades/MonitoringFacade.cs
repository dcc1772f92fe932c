/*
 * Serves monitoring information by forwarding each call to the injected component without changing
 * it. Only GetExtendedInfo is virtual, so only it can be overridden.
 */
using Infrastructure.Server.Components.Interfaces;
using Infrastructure.Server.Facades.Interfaces;
using Monitoring.DataContract;

namespace Infrastructure.Server.Facades
{
	public class MonitoringFacade : IMonitoringFacade
	{
		private readonly IMonitoringComponent _component;

		public MonitoringFacade(IMonitoringComponent component)
		{
			_component = component;
		}

		public MonitoringDataContract GetInfo()
		{
			return _component.GetInfo();
		}

		public virtual MonitoringExtendedDataContract GetExtendedInfo()
		{
			return _component.GetExtendedInfo();
		}
	}
}
