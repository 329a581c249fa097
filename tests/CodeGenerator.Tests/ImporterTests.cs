/*
 * Builds DomainModel objects from XSD, resx and settings files and checks the result. The XSD
 * tests cover include and imports, namespace mapping and ignoring, merging on a second import, and
 * rewriting schema locations to local files. The resx and settings tests check exclusion by name
 * prefix. Input files come from the relative Data path.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using Zendenia.CodeGenerator;

namespace CodeGenerator.Tests
{
	/// <summary>
	/// The importers that build a DomainModel from XSD, resx and settings files, as a template host calls them.
	/// </summary>
	public class ImporterTests
	{
		/// <summary>
		/// urn:common types take the "Common" namespace, and urn:ext types are dropped. When
		/// setLocalSchemaLocation is true, the import rewrites the schemaLocation attributes in the
		/// XSD files themselves.
		/// </summary>
		private static XsdImportSettings NewXsdImportSettings(bool setLocalSchemaLocation)
		{
			var settings = new XsdImportSettings(setLocalSchemaLocation);
			settings.NamespaceMappings.Add("urn:common", "Common");
			settings.NamespaceMappings.Ignore("urn:ext");
			return settings;
		}

		[Fact]
		public void Xsd_with_include_and_imports_gives_enum_and_element_objects()
		{
			var fileName = Path.Combine("Data", "main.xsd");
			var model = XsdHelper.NewDomainModel(fileName, NewXsdImportSettings(false));

			// Size (main.xsd), Color (include), Unit (local import, mapped namespace); Code has no enumeration and
			// Mode (http import read from its cached copy) is in an ignored namespace.
			Assert.Equal(new[] { "main.Size", "inc.Color", "Common.Unit", "Order", "Customer" }, model.DomainObjects.Select(o => o.FullName));
			var size = model.DomainObjects.FindByName("Size", "main");
			Assert.Equal("urn:orders", size.NamespaceInDataStore);
			Assert.Equal(new[] { "S=small", "L=" }, size.Values.Select(o => o.Name + "=" + o.Value));
			Assert.Same(model, size.DomainModel);
			// ValueKeys collects the value names of every enum object across the model.
			Assert.True(model.DomainObjects.ValueKeys.SetEquals(new[] { "S", "L", "Red", "Blue", "kg" }));

			// A second import of the same objects merges by full name.
			model.DomainObjects.Import(XsdHelper.NewDomainModel(fileName, NewXsdImportSettings(false)).DomainObjects);
			// Importing the same five objects again adds none, and Size keeps its two values.
			Assert.Equal(5, model.DomainObjects.Count);
			Assert.Equal(2, size.Values.Count);
		}

		[Fact]
		public void Xsd_import_can_point_schema_locations_at_the_local_files()
		{
			// The files are copied to a temporary folder because the import rewrites main.xsd in
			// place; the Data files stay unchanged.
			var folder = Path.Combine(Path.GetTempPath(), "CodeGenerator.Tests." + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				foreach (var file in Directory.GetFiles("Data", "*.xsd"))
					File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
				var fileName = Path.Combine(folder, "main.xsd");

				XsdHelper.NewDomainModel(fileName, NewXsdImportSettings(true));

				var text = File.ReadAllText(fileName);
				Assert.Contains("schemaLocation=\"example.org.ext.xsd\"", text);
				Assert.Contains("schemaLocation=\"common.xsd\"", text);
				Assert.Contains("schemaLocation=\"inc.xsd\"", text);
				// The rewritten file still imports all five objects.
				Assert.Equal(5, XsdHelper.NewDomainModel(fileName, NewXsdImportSettings(false)).DomainObjects.Count);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void Resx_gives_values_without_the_excluded_prefixes()
		{
			// ExcludePrefixes is separated by "|". Entries whose names start with Tmp or Debug are
			// left out.
			var settings = new ResourceFileImportSettings() { ExcludePrefixes = "Tmp|Debug" };
			settings.ResourceFiles.Add(Path.Combine("Data", "Texts.resx"), "Texts");

			var texts = ResourceFileHelper.NewDomainModel(settings).DomainObjects.FindByName("Texts");

			Assert.Equal(new[] { "Hello=Hello, world", "Bye=Goodbye" }, texts.Values.Select(o => o.Name + "=" + o.Value));
			// With no resource files the helper returns null, not an empty model.
			Assert.Null(ResourceFileHelper.NewDomainModel(new ResourceFileImportSettings()));
		}

		[Fact]
		public void Settings_file_gives_properties_with_types_and_defaults()
		{
			var settings = new SettingFileImportSettings() { DomainObjectName = "Settings", ExcludePrefixes = "Debug" };
			settings.SettingFiles.Add(Path.Combine("Data", "App.settings"));

			// Each property appears as name, type name, property type, whether it is a value type,
			// its default, and its scope in Comment.
			var properties = SettingFileHelper.NewDomainModel(settings).DomainObjects.FindByName("Settings").Properties;

			// DebugTrace is excluded and the second RetryCount (other case) is skipped.
			Assert.Equal(new[] { "Title:System.String:String:False=Orders (Application)", "RetryCount:System.Int32:Int32:True=3 (User)" },
				properties.Select(o => o.Name + ":" + o.TypeName + ":" + o.PropertyType + ":" + o.IsValueType + "=" + o.DefaultValue + " (" + o.Comment + ")"));
		}
	}
}
