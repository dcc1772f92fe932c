namespace Pharmacy.Presentation.ViewModel.Resources
{
    /// <summary>
    /// Texts of the patient's dispensing option grid: where the compliance pack preparation fee comes from.
    /// </summary>
    public class DispensingOptionPatientGridViewModel
    {
        private static global::System.Resources.ResourceManager _resourceManager;

        internal DispensingOptionPatientGridViewModel()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(_resourceManager, null))
                {
                    _resourceManager = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Patient.ViewModels.Resources.DispensingOptionPatientGridViewModel", typeof(DispensingOptionPatientGridViewModel).Assembly);
                }
                return _resourceManager;
            }
        }
    }
}
