namespace Pharmacy.Presentation.Container.Parameter
{
    /// <summary>
    /// Definition of Parameter Key for passing by <see cref="Microsoft.Practices.Prism.Events.Event"/>
    /// </summary>
    public static class VaccinationParameter
    {
        /// <summary>
        /// When a tab is selected in the mainview and triggers VaccinationTabShow,
        /// ask the TabShow to select the provided tabIndex after VaccinationTabShow has been entirely performed
        /// </summary>
        public const string ParameterVaccinationTabIndex = "VaccinationTabIndex";
    }
}
