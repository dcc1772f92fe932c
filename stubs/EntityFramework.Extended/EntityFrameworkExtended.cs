// Stand-in for EntityFramework.Extended (assembly EntityFramework.Extended, root namespace
// EntityFramework), written from the callers in this project, which import the root namespace.
namespace EntityFramework
{
    /// <summary>The root namespace of the library; the callers use its Mapping and Extensions parts.</summary>
    internal static class EntityFrameworkExtended
    {
    }
}
