/*
 * Contract for a container view model that is given a list of detailed dispense instructions to
 * show.
 */
using Infrastructure.Interface;
using Pharmacy.DataContract.DIS;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface IDispenseInstructionViewModel : IContainerViewModel
    {
        void SetDispenseInstructionViewModel(List<DetailDispenseInstruction> dispenseInstructions);
    }
}
