/*
 * Cache key format string; string formatting fills the {0} placeholder.
 */
namespace Infrastructure.Common.Constant
{
    public static class DispenserCacheKeys
    {
        public const string WorkOrderStatusKey = "Dispenser:WorkOrderStatus:{0}";
    }
}
