/*
 * Declares the container view model for Dis dosage instructions. Data is loaded through
 * SetDisDosageInstructionData with an optional display mode, and changes are reported through an
 * event whose handlers return a bool.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.DIS;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IDisDosageInstructionViewModel : IContainerViewModel
    {
        bool EditionEnabled { get; set; }
        DisplayModeList DisplayMode { get; set; }

        void SetDisDosageInstructionData(DisplayModeList? displayModeParam, List<DosageInstruction> dosageInstructions);
        event Func<DosageInstruction[], bool> DataModelChangedFunc;
    }
}
