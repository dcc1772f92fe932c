namespace Pharmacy.Dispensing.Parata
{
    /// <summary>
    /// Parata dispenser: the common dispenser contract plus its TCP messenger.
    /// </summary>
    public interface IParataDispenser : IDispenser
    {
        IParataMessenger Messenger { get; }
    }
}
