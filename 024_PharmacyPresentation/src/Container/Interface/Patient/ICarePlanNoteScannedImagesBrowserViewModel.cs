/*
 * Extends the scanned-images browser for care-plan notes. It takes the note as a DataContractBase,
 * either alone or together with the unique ids of stashed file info.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Pharmacy.Presentation.Container.Interface.Scan;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface ICarePlanNoteScannedImagesBrowserViewModel : IScannedImagesBrowserViewModel
    {
        void SetCarePlanNoteUniqueId(DataContractBase dataContract);
        void SetCarePlanNoteScannedImagesBrowserData(DataContractBase dataContract, IEnumerable<Guid> stashedFileInfoUniqueIds);
    }
}
