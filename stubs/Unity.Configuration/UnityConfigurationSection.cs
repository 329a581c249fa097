// Stand-in for Unity's configuration section (not served): reads <unity><container><register type mapTo/></container></unity>.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;
using System.Xml.Linq;

namespace Unity.Configuration
{
	/// <summary>
	/// The "unity" section of a config file: each register element maps the type named in "type" to
	/// the type named in "mapTo" (assembly-qualified names).
	/// </summary>
	public class UnityConfigurationSection : ConfigurationSection
	{
		private readonly List<KeyValuePair<string, string>> _Registrations = new List<KeyValuePair<string, string>>();

		/// <summary>
		/// Registers every mapping of the section in the container.
		/// </summary>
		public void Configure(IUnityContainer container)
		{
			foreach (var registration in _Registrations)
				container.RegisterType(Type.GetType(registration.Key, true), Type.GetType(registration.Value, true));
		}

		protected override void DeserializeSection(XmlReader reader)
		{
			var section = XElement.Load(reader);
			foreach (var register in section.Elements("container").Elements("register"))
				_Registrations.Add(new KeyValuePair<string, string>((string)register.Attribute("type"), (string)register.Attribute("mapTo")));
		}
	}
}
