using System.Configuration;

namespace Pharmacy.Presentation.Module.Patient.Properties
{
    /// <summary>
    /// The patient module's application settings, read from the program's configuration file.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings _defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => _defaultInstance;

        /// <summary>
        /// Patients asked for at once by the DIS and linked pharmacies patient searches.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("50")]
        public int PatientSearch_PageSize => (int)this[nameof(PatientSearch_PageSize)];
    }
}
