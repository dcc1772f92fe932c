namespace Infrastructure.Server.Interface.Component
{
    /// <summary>
    /// Marks a business component that facades and services resolve from the container.
    /// </summary>
    public interface IComponent
    {
    }
}
