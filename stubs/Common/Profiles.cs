// Stand-in for the host framework's profile system (Mars.Common.Profiles): module settings
// registration and a settings provider keeping one XML file per module id under the user's
// application-data folder.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;

namespace Mars.Common.Profiles
{
	public enum SettingsType
	{
		GlobalProfile
	}

	public abstract class ModuleAppSettings
	{
		public abstract string ModuleId { get; }

		public abstract ApplicationSettingsBase ModuleSettings { get; }

		public abstract Action<string> ProfileChangedCallback { get; }

		public abstract Action<string> ProfileUpdatedCallback { get; }

		public abstract Action ProfileSavingCallback { get; }

		public abstract Action LatestProfileModifiedCallback { get; }

		protected PropertyNames<T> PropertiesFor<T>()
		{
			return new PropertyNames<T>();
		}

		/// <summary>
		/// The host's profile switching is not rebuilt, so the names are not kept.
		/// </summary>
		protected void AddConfigSettings(IEnumerable<string> names, SettingsType type)
		{
		}

		public class PropertyNames<T>
		{
			private readonly List<string> names = new List<string>();

			public PropertyNames<T> Property(Expression<Func<T, object>> property)
			{
				var body = property.Body as UnaryExpression;
				var member = (MemberExpression)(body != null ? body.Operand : property.Body);
				names.Add(member.Member.Name);
				return this;
			}

			public string[] GetNames()
			{
				return names.ToArray();
			}
		}
	}

	public class CoreSettingsProvider : SettingsProvider
	{
		private readonly string moduleId;

		public CoreSettingsProvider()
			: this("Core")
		{
		}

		public CoreSettingsProvider(string moduleId)
		{
			this.moduleId = moduleId;
		}

		public override string ApplicationName { get; set; }

		private string FilePath
		{
			get
			{
				var folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				return Path.Combine(folder, "PhotoProcessor", moduleId + ".xml");
			}
		}

		public override void Initialize(string name, System.Collections.Specialized.NameValueCollection config)
		{
			base.Initialize(name ?? moduleId, config);
		}

		public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
		{
			var stored = Load();
			var values = new SettingsPropertyValueCollection();
			foreach( SettingsProperty property in collection )
			{
				var value = new SettingsPropertyValue(property);
				string text;
				if( stored.TryGetValue(property.Name, out text) )
				{
					value.SerializedValue = text;
				}
				else if( "".Equals(property.DefaultValue) && property.PropertyType != typeof( string ) )
				{
					// Mono cannot build such a default (see README); .NET gives null here.
					value.PropertyValue = null;
				}

				value.IsDirty = false;
				values.Add(value);
			}

			return values;
		}

		public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
		{
			lock( typeof( CoreSettingsProvider ) )
			{
				var stored = Load();
				foreach( SettingsPropertyValue value in collection )
				{
					if( !value.IsDirty )
					{
						// Unchanged: what the file holds stays.
						continue;
					}

					var text = value.SerializedValue as string;
					if( text == null )
					{
						stored.Remove(value.Name);
					}
					else
					{
						stored[value.Name] = text;
					}
				}

				Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
				new XElement("settings", stored.Select(x => new XElement("setting", new XAttribute("name", x.Key), x.Value)))
					.Save(FilePath);
			}
		}

		private Dictionary<string, string> Load()
		{
			if( !File.Exists(FilePath) )
			{
				return new Dictionary<string, string>();
			}

			return XElement.Load(FilePath).Elements("setting")
				.ToDictionary(x => (string)x.Attribute("name"), x => x.Value);
		}
	}
}
