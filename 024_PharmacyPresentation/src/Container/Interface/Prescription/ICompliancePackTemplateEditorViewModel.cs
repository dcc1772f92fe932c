using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    /// <summary>
    /// The compliance pack template editor view model, as its callers see it.
    /// </summary>
    public interface ICompliancePackTemplateEditorViewModel : IContainerViewModel
    {
    }
}
