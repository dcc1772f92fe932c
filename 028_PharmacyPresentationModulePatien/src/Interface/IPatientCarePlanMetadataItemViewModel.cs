/*
 * One care plan metadata entry: the values dropped into a note, searchable text and a selection
 * flag.
 */
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientCarePlanMetadataItemViewModel : IContainerViewModel
    {
        string DroppedCategory { get; }
        string DroppedSubCategory { get; }
        string DroppedText { get; }
        string DroppedHyperlink { get; }
        string DroppedHyperlinkText { get; }
        string DroppedHtml { get; }
        string SearchableText { get; }
        /// <summary>
        /// The only settable member, so list-level actions such as unselecting all can change it.
        /// </summary>
        bool IsSelected { get; set; }
    }
}
