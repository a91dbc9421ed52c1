using System.Configuration;
using System.Drawing;

namespace _OutlookExpressOrMailExporter.Properties {
	internal sealed class Settings : ApplicationSettingsBase {
		private static Settings defaultInstance;

		public static Settings Default => defaultInstance ?? (defaultInstance = new Settings());

		public Icon icon => new Icon(typeof(Settings).Assembly.GetManifestResourceStream("app.ico"));

		[UserScopedSetting, DefaultSettingValue("False")]
		public bool shown_registration_form {
			get { return (bool)this["shown_registration_form"]; }
			set { this["shown_registration_form"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("")]
		public string LastLoadedProfilePath {
			get { return (string)this["LastLoadedProfilePath"]; }
			set { this["LastLoadedProfilePath"] = value; }
		}
	}
}
