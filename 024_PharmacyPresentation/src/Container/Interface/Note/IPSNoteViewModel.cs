/*
 * Defines the professional-service note view model, which exposes note presence and active, total
 * and alert counts. It reacts to a professional-service selection event and to language changes,
 * and it can clear its notes. Through two events it asks outside handlers whether the
 * professional-service view is active and whether it can handle a given service.
 */
using System.ComponentModel;
using System.Globalization;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Container.Interface.Note
{
    public delegate bool IsProfessionalServiceViewActiveDelegate();

    public interface IProfessionalServiceNoteViewModel : IContainerViewModel, INotifyPropertyChanged
    {
        bool ContainsNote { get; }
        int ActiveNoteCount { get; }
        int NoteTotalCount { get; }
        int AlertCount { get; }
        bool ShowEditNew { get; }

        void OnLanguageChange(CultureInfo culture);

        void OnProfessionalServiceSelected(ProfessionalServiceSelectedEvent selection);

        event IsProfessionalServiceViewActiveDelegate IsProfessionalServiceViewActive;

        event CanViewModelHandleProfessionnalServiceDelegate CanViewModelHandleProfessionnalService;

        void ClearNotes();
    }
}
