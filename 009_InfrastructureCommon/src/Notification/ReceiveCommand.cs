/*
 * Formats a tenant-scoped receive path as /tenant/request from the BasicPath template, which
 * subclasses override to change the layout.
 */
using System.Text;

namespace Infrastructure.Common.Notification
{
    public class ReceiveCommand
    {
        protected virtual string BasicPath => "/{0}/{1}";

        public ReceiveCommand()
        {            
        }

        public ReceiveCommand(int tenantId)
        {
            TenantId = tenantId;
        }

        public int TenantId { get; set; }
        public string RequestName { get; set; }

        public override string ToString()
        {
            // Tenant 7 with request Sync gives /7/Sync. A null request leaves /7/, and an unset
            // tenant prints 0.
            return new StringBuilder(string.Format(BasicPath, TenantId, RequestName)).ToString();
        }

    }

}
