/*
 * Declares the item view model for one Dis dosage instruction. It is both a grid item and a
 * persistence service over that instruction, with display mode and edit toggles.
 */
using System;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IDisDosageInstructionItemViewModel : IGridViewItemModel<DosageInstruction>, IPersistenceService<DosageInstruction>
    {
        DisplayModeList DisplayMode { get; set; }
        bool IsEditionEnabled { get; set; }
        event Func<bool> DataModelItemChangedFunc;
    }
}
