/*
 * Accepts a property name to handle and exposes a read-only IsDirty flag.
 */
namespace Infrastructure.WPF.ViewModelService.DirtyFlag
{
    public interface IDirtyFlagAware
    {
        void HandleDirtyFlag(string propertyName);

        bool IsDirty { get; }
    }
}
