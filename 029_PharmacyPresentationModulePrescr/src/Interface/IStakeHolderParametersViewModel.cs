using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    /// <summary>
    /// Sign-off popup of the selected prescriptions (ribbon RxSignedOff).
    /// </summary>
    public interface IStakeHolderParametersViewModel : IContainerViewModel
    {
        bool IsShowEditor { get; }

        void AutomaticSignOff(string code);
    }
}
