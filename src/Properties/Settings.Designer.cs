namespace EldeTix.MelvaLio.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Runtime.CompilerServices;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public Settings()
        {
        }

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        // The boss service parameters (BossHelperUCtrl); Reset puts back these defaults.
        [UserScopedSetting, DefaultSettingValue("001")]
        public string BossShopCode { get { return (string)this["BossShopCode"]; } set { this["BossShopCode"] = value; } }

        [UserScopedSetting, DefaultSettingValue("+")]
        public string BossServer { get { return (string)this["BossServer"]; } set { this["BossServer"] = value; } }

        [UserScopedSetting, DefaultSettingValue("8090")]
        public int BossPort { get { return (int)this["BossPort"]; } set { this["BossPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int BossInterval { get { return (int)this["BossInterval"]; } set { this["BossInterval"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int BossAddrType { get { return (int)this["BossAddrType"]; } set { this["BossAddrType"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool BossSyncOnStart { get { return (bool)this["BossSyncOnStart"]; } set { this["BossSyncOnStart"] = value; } }
    }
}
