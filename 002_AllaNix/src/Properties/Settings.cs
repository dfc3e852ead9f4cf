/*
 * Holds five user-scoped values, read and written through the one Default instance. Each property
 * goes through the base class's indexer under its own name, and its attribute gives the value used
 * until another is stored. Changes are kept only after Save is called on the instance.
 */
namespace allanix.Properties
{
    /// <summary>
    /// The user's last choices, kept between runs in the user's settings file.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so its settings can be read and written from several
        /// threads.
        /// </summary>
        private static Settings defaultInstance = (Settings)System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string LastCom
        {
            get { return (string)this["LastCom"]; }
            set { this["LastCom"] = value; }
        }

        /// <summary>
        /// The baud rate is stored as text with "19200" as the default, so callers must parse it.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("19200")]
        public string LastBaud
        {
            get { return (string)this["LastBaud"]; }
            set { this["LastBaud"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string LastModule
        {
            get { return (string)this["LastModule"]; }
            set { this["LastModule"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0")]
        public int Protocol
        {
            get { return (int)this["Protocol"]; }
            set { this["Protocol"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool Production
        {
            get { return (bool)this["Production"]; }
            set { this["Production"] = value; }
        }
    }
}
