namespace Pharmacy.Dispensing.ScriptPro
{
    /// <summary>
    /// ScriptPro dispenser: the common dispenser contract plus its TCP messenger.
    /// </summary>
    public interface IScriptProDispenser : IDispenser
    {
        IScriptProMessenger Messenger { get; }
    }
}
