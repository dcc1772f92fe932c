namespace Pharmacy.Presentation.Module.Patient.Interface
{
    /// <summary>
    /// Lab tests manager page.
    /// </summary>
    public interface ILabTestsManagerViewModel
    {
    }
}
