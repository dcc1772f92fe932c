/*
 * Describes the prescription note view model, which exposes read-only note presence, active, total
 * and alert counts and the edit-new flag, and it raises property-change notifications.
 */
using System.ComponentModel;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Container.Interface.Note
{
    public interface IPrescriptionNoteViewModel : IContainerViewModel, INotifyPropertyChanged
    {
        bool ContainsNote { get; }
        int ActiveNoteCount { get; }
        int NoteTotalCount { get; }
        int AlertCount { get; }
        bool ShowEditNew { get; }
    }
}
