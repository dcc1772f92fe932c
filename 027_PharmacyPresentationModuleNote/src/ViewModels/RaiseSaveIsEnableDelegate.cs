namespace Pharmacy.Presentation.Module.Note.ViewModels
{
    /// <summary>
    /// RaiseSaveIsEnable delegate method to raise a save button CanExecute refresh.
    /// </summary>
    public delegate void RaiseSaveIsEnableDelegate();
}
