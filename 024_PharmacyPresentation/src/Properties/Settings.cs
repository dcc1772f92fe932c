using System.Configuration;

namespace Pharmacy.Presentation.Properties
{
    /// <summary>
    /// The presentation's application settings (the workflow notification pacing of the workflow
    /// client controller), read from the program's configuration file.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings _defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => _defaultInstance;

        /// <summary>
        /// Least time between two notification requests to the workflow server, in milliseconds.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("500")]
        public int CommunicationDelayMilliseconds => (int)this[nameof(CommunicationDelayMilliseconds)];

        /// <summary>
        /// Wait added at each new attempt of a notification retrieval, in milliseconds.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("200")]
        public int NotificationDelayMilliseconds => (int)this[nameof(NotificationDelayMilliseconds)];

        /// <summary>
        /// Notifications asked for at once when an announced notification is fetched.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("50")]
        public int NotificationMaxCount => (int)this[nameof(NotificationMaxCount)];

        /// <summary>
        /// Notifications asked for at once when a master's notifications are all loaded again.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("200")]
        public int LoadNotificationMaxCount => (int)this[nameof(LoadNotificationMaxCount)];
    }
}
