namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    /// <summary>
    /// Parent screen of the refill authorization detail; its children call back into it.
    /// </summary>
    public interface IPrintRefillAuthorizationParametersViewModel : IContainerViewModel
    {
        /// <summary>
        /// Set the flag IsBtnOkPressEnabled in its parent (PrintRerfillAuthorizationParametersViewModel)
        /// </summary>
        void SetIsEnabledValue();
    }
}
