namespace Pharmacy.Presentation.Module.Patient.Interface
{
    /// <summary>
    /// Communication templates manager.
    /// </summary>
    public interface ICommunicationTemplateManagerViewModel
    {
    }
}
