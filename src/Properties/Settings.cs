using System.Configuration;

namespace MelriTec.Properties
{
    /// <summary>
    /// The serial port the program opens at start.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the shared instance so reads and writes from several threads are
        /// locked.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// User-scoped, so the default applies until a value for this user is saved.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("COM1")]
        public string ComPort { get { return (string)this["ComPort"]; } set { this["ComPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("9600")]
        public int BaudRate { get { return (int)this["BaudRate"]; } set { this["BaudRate"] = value; } }
    }
}
