namespace Pharmacy.Dispensing.FastFill
{
    /// <summary>
    /// FastFill dispenser: the common dispenser contract plus its TCP messenger.
    /// </summary>
    public interface IFastFillDispenser : IDispenser
    {
        IFastFillMessenger Messenger { get; }
    }
}
