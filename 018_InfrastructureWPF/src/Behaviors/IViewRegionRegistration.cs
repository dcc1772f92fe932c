/*
 * Exposes a single read-only string naming a region.
 */
namespace Infrastructure.WPF.Behaviors
{
    public interface IViewRegionRegistration
    {
        string RegionName { get; }
    }
}
