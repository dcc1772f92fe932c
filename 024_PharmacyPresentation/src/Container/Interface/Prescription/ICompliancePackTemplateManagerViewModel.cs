using Pharmacy.Presentation.Composite.Interface;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    /// <summary>
    /// The compliance pack template manager view model, as its callers see it.
    /// </summary>
    public interface ICompliancePackTemplateManagerViewModel : IComposite
    {
    }
}
