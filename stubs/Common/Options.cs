// Stand-in for the host framework's option-page contract, enum lists for combo boxes, update
// periods, the common settings and application info (Mars.Common).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Mars.Common.Profiles;

namespace Mars.Common.Options
{
	public interface IOptionPage
	{
		string Caption { get; }

		Control Control { get; }

		/// <summary>
		/// Position among the option pages.
		/// </summary>
		int Index { get; }

		void LoadFromSettings();

		void SaveToSettings();

		void Reset();
	}

	public class EnumItem<T>
	{
		public EnumItem(T enumParameter, string description)
		{
			EnumParameter = enumParameter;
			Description = description;
		}

		public T EnumParameter { get; private set; }

		public string Description { get; private set; }
	}

	public static class EnumList<T>
	{
		/// <summary>
		/// One item per value, described by the resource "TypeName_Value" (the value's name when
		/// the resource is missing).
		/// </summary>
		public static List<EnumItem<T>> GetEnumItemList(ResourceManager resources)
		{
			return Enum.GetValues(typeof( T )).Cast<T>()
				.Select(x => new EnumItem<T>(x, resources.GetString(typeof( T ).Name + "_" + x) ?? x.ToString()))
				.ToList();
		}
	}
}

namespace Mars.Common.Updates
{
	public enum UpdatePeriod
	{
		Never,
		Daily,
		Weekly,
		Monthly
	}
}

namespace Mars.Common.Properties
{
	using Mars.Common.Updates;

	[SettingsProvider(typeof( CoreSettingsProvider ))]
	public sealed class Settings : ApplicationSettingsBase
	{
		public static Settings Default { get; } = (Settings)Synchronized(new Settings());

		[UserScopedSetting, DefaultSettingValue("Weekly")]
		public UpdatePeriod UpdatePeriod { get { return (UpdatePeriod)this["UpdatePeriod"]; } set { this["UpdatePeriod"] = value; } }
	}
}

namespace Mars.Common
{
	public static class AppInfo
	{
		/// <summary>
		/// True in capture builds of the host.
		/// </summary>
		public static bool IsCapture { get; set; }
	}
}
