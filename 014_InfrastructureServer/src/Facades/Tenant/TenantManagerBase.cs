/*
 * Default tenant manager whose Configure does nothing; derived managers can override it.
 */
using Infrastructure.Server.Facades.Interfaces;

namespace Infrastructure.Server.Facades.Tenant
{
	public class TenantManagerBase : ITenantManager
	{
		public virtual void Configure()
		{
			
		}
	}
}
