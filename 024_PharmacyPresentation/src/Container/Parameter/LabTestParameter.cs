namespace Pharmacy.Presentation.Container.Parameter
{
    /// <summary>
    /// Use this class if parameters are have to shared between modules of lab tests
    /// </summary>
    public static class LabTestParameter
    {
        /// <summary>
        /// Selects the tab to open in the lab tests module.
        /// </summary>
        public const string ParameterLabTestTabIndex = "LabTestTabIndex";
    }
}
