/*
 * Builds a DomainModel from an XSD file. NewDomainModel creates a private instance that holds the
 * file name, its directory and the settings, then calls Parse. Parse first loads the root schema
 * and, recursively, every included or imported schema, downloading http locations into the root
 * directory. It then feeds each collected path to a DataObjects.Schema, optionally rewrites
 * schemaLocation attributes in those files, and turns enumerated simple types and elements into
 * DomainObjects. SchemaFiles is the shared state: it stops repeated loads and supplies the file
 * list for the later passes.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zendenia.CodeGenerator
{
	public class XsdHelper
	{
		#region Public

		public XsdImportSettings Settings
		{
			get { return _Settings; }
			set { _Settings = value; }
		}

		public static DomainModel NewDomainModel(String fileName)
		{
			// Null settings are replaced with a default XsdImportSettings by the overload below.
			return NewDomainModel(fileName, null);
		}
		public static DomainModel NewDomainModel(String fileName, XsdImportSettings settings)
		{
			if (settings == null)
				settings = new XsdImportSettings();

			// RootPath is the folder where schemas fetched over http are saved.
			XsdHelper helper = new XsdHelper() { FileName = fileName, RootPath = Path.GetDirectoryName(fileName), Settings = settings };
			return helper.Parse();
		}

		public static void SetLocalSchemaLocation(IEnumerable<String> files)
		{
			string content;
			string fileName;
			int start;
			int startIndex;
			int endIndex;
			string url;
			string namespaceValue;
			string filePath;
			string directoryPath;

			foreach (var fullFileName in files)
			{
				content = File.ReadAllText(fullFileName);

				start = NextStartIndex(content, "import", 0);
				while (start >= 0)
				{
					// The search is limited to the current tag by counting up to its next '>'. The
					// offset 16 is the length of schemaLocation= plus the opening double quote, so
					// the value is assumed to be double-quoted.
					startIndex = content.IndexOf("schemaLocation=", start + 1, content.IndexOf('>', start) - start, StringComparison.OrdinalIgnoreCase);
					if (startIndex >= 0)
					{
						endIndex = content.IndexOf("\"", startIndex + 16, StringComparison.OrdinalIgnoreCase);
						url = content.Substring(startIndex + 16, endIndex - startIndex - 16);
						namespaceValue = GetNamespace(url);
						content = content.Substring(0, startIndex + 16) + namespaceValue + content.Substring(endIndex);
					}

					// Skipping 8 characters moves past the tag just handled. The edit only changed
					// text after start, so start is still valid.
					start = NextStartIndex(content, "import", start + 8);
				}

				directoryPath = Path.GetDirectoryName(fullFileName);
				fileName = Path.GetFileName(fullFileName);
				if (!fileName.EndsWith(".xsd"))
				{
					// Drops the last four characters, taken as the extension, and keeps everything
					// before the last remaining dot as a prefix. For "x.y.z.ext" this gives
					// "x.y.".
					startIndex = fileName.Substring(0, fileName.Length - 4).LastIndexOf('.');
					String xsdNamespace = fileName.Substring(0, startIndex) + ".";

					start = NextStartIndex(content, "include", 0);
					while (start >= 0)
					{
						// Unlike the import pass, this search is not bounded by the tag's closing
						// '>'.
						startIndex = content.IndexOf("schemaLocation=", start + 1, StringComparison.OrdinalIgnoreCase);
						endIndex = content.IndexOf("\"", startIndex + 16, StringComparison.OrdinalIgnoreCase);
						url = content.Substring(startIndex + 16, endIndex - startIndex - 16);
						if (url.StartsWith("http://"))
						{
							namespaceValue = GetNamespace(url);
							content = content.Substring(0, startIndex + 16) + namespaceValue + content.Substring(endIndex);

							start = NextStartIndex(content, "include", start + 8);
						}
						else if (url.Substring(0, url.Length - 4).LastIndexOf('.') >= 0)
						{
							start = NextStartIndex(content, "include", start + 8);
						}
						else
						{
							// A bare name gets the prefix, so "c.xsd" becomes "x.y.c.xsd". The
							// name is replaced only if that file exists beside the current file.
							String xsdName = GetNamespace(xsdNamespace + url);
							filePath = Path.Combine(directoryPath, xsdName);
							if (File.Exists(filePath))
							{
								content = content.Substring(0, startIndex + 16) + xsdName + content.Substring(endIndex);
							}

							start = NextStartIndex(content, "include", start + 8);
						}
					}
				}

				// The file is written back even when nothing was replaced.
				File.WriteAllText(fullFileName, content);
			}
		}
		#endregion

		#region Private

		private String FileName
		{
			get { return _FileName; }
			set { _FileName = value; }
		}
		private String RootPath
		{
			get { return _RootPath; }
			set { _RootPath = value; }
		}
		/// <summary>
		/// Holds every schema path already loaded. Paths are added before reading, which stops
		/// include cycles.
		/// </summary>
		private HashSet<String> SchemaFiles
		{
			get
			{
				if (_SchemaFiles == null)
					_SchemaFiles = new HashSet<String>();

				return _SchemaFiles;
			}
		}
		private HashSet<String> _SchemaFiles;
		private List<System.Xml.Schema.XmlSchema> Schemas
		{
			get
			{
				if (_Schemas == null)
					_Schemas = new List<System.Xml.Schema.XmlSchema>();

				return _Schemas;
			}
		}
		private List<System.Xml.Schema.XmlSchema> _Schemas;

		private XsdImportSettings _Settings;
		private String _FileName;
		private String _RootPath;

		private static String GetNamespace(String schemaFileUrl)
		{
			return schemaFileUrl.Replace("http://", "").Replace("/", ".");
		}
		/// <summary>
		/// Returns null for a path already seen. Includes resolve against this file's directory
		/// unless rooted, imports without a location are skipped, and http imports go through
		/// LoadSchemaFromUrl. The results of the recursive calls are discarded; only Schemas and
		/// SchemaFiles are filled.
		/// </summary>
		private System.Xml.Schema.XmlSchema LoadSchema(String schemaFilePath)
		{
			String fileName;

			if (SchemaFiles.Contains(schemaFilePath))
				return null;

			SchemaFiles.Add(schemaFilePath);

			using (var file = File.OpenRead(schemaFilePath))
			{
				// A null XmlResolver means the reader fetches no external resources, while DTDs
				// are still parsed.
				var reader = System.Xml.XmlReader.Create(file, new System.Xml.XmlReaderSettings() { DtdProcessing = System.Xml.DtdProcessing.Parse, XmlResolver = null });
				var xmlSchema = System.Xml.Schema.XmlSchema.Read(reader, null);
				Schemas.Add(xmlSchema);
				foreach (var item in xmlSchema.Includes)
				{
					if (item is System.Xml.Schema.XmlSchemaInclude)
					{
						fileName = (item as System.Xml.Schema.XmlSchemaInclude).SchemaLocation;
						if (!Path.IsPathRooted(fileName))
							fileName = Path.Combine(Path.GetDirectoryName(schemaFilePath), fileName);
						LoadSchema(fileName);
					}
					else if (item is System.Xml.Schema.XmlSchemaImport && (item as System.Xml.Schema.XmlSchemaImport).SchemaLocation != null)
					{
						fileName = (item as System.Xml.Schema.XmlSchemaImport).SchemaLocation;
						if (fileName.StartsWith("http", StringComparison.OrdinalIgnoreCase))
							LoadSchemaFromUrl(fileName, null);
						else
							LoadSchema(Path.Combine(Path.GetDirectoryName(schemaFilePath), fileName));
					}
				}
				return xmlSchema;
			}
		}
		/// <summary>
		/// The fileName argument is overwritten at once. A download happens only when RootPath does
		/// not yet hold that name, so an existing local copy is reused. The duplicate check comes
		/// after that download step.
		/// </summary>
		private System.Xml.Schema.XmlSchema LoadSchemaFromUrl(String schemaFileUrl, String fileName)
		{
			fileName = GetNamespace(schemaFileUrl);

			String filePath = Path.Combine(RootPath, fileName);
			if (!File.Exists(filePath))
			{
				System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(schemaFileUrl);
				var response = (System.Net.HttpWebResponse)request.GetResponse();
				using (var stream = response.GetResponseStream())
				{
					using (var file = File.Create(filePath))
					{
						Byte[] buffer = new Byte[1024];
						int bytesRead;
						// Copies the response in 1024-byte chunks until Read returns 0. The final
						// zero-length write is harmless.
						do
						{
							bytesRead = stream.Read(buffer, 0, buffer.Length);

							file.Write(buffer, 0, bytesRead);
						} while (bytesRead > 0);
					}
				}
			}

			if (SchemaFiles.Contains(filePath))
				return null;

			SchemaFiles.Add(filePath);

			using (var file = File.OpenRead(filePath))
			{
				var reader = System.Xml.XmlReader.Create(file, new System.Xml.XmlReaderSettings() { DtdProcessing = System.Xml.DtdProcessing.Parse, XmlResolver = null });
				var xmlSchema = System.Xml.Schema.XmlSchema.Read(reader, null);
				Schemas.Add(xmlSchema);
				foreach (var item in xmlSchema.Includes)
				{
					if (item is System.Xml.Schema.XmlSchemaInclude)
					{
						fileName = (item as System.Xml.Schema.XmlSchemaInclude).SchemaLocation;
					}
					else if (item is System.Xml.Schema.XmlSchemaImport)
					{
						fileName = (item as System.Xml.Schema.XmlSchemaImport).SchemaLocation;
					}
					else
						fileName = null;

					if (fileName != null)
					{
						String schemaFileUrl2;
						if (fileName.StartsWith("http", StringComparison.OrdinalIgnoreCase))
						{
							schemaFileUrl2 = fileName;
							fileName = null;
						}
						else
						{
							int startIndex = schemaFileUrl.LastIndexOf('/');
							schemaFileUrl2 = schemaFileUrl.Substring(0, startIndex + 1) + fileName;
						}
						LoadSchemaFromUrl(schemaFileUrl2, fileName);
					}
				}
				return xmlSchema;
			}
		}
		/// <summary>
		/// Returns the index of "&lt;tag". It tries ":tag" (a prefixed element) only if "&lt;tag"
		/// does not occur at all after startIndex, and "&amp;lt;tag" last, giving -1 when none
		/// occurs. With startIndex 0, the search covers the whole text.
		/// </summary>
		private static int NextStartIndex(String text, String tag, int startIndex)
		{
			int index;

			if (startIndex > 0)
			{
				index = text.IndexOf("<" + tag, startIndex, StringComparison.OrdinalIgnoreCase);
				if (index < 0)
				{
					index = text.IndexOf(":" + tag, startIndex, StringComparison.OrdinalIgnoreCase);
				}
				if (index < 0)
				{
					index = text.IndexOf("&lt;" + tag, startIndex, StringComparison.OrdinalIgnoreCase);
				}
			}
			else
			{
				index = text.IndexOf("<" + tag, StringComparison.OrdinalIgnoreCase);
				if (index < 0)
				{
					index = text.IndexOf(":" + tag, StringComparison.OrdinalIgnoreCase);
				}
				if (index < 0)
				{
					index = text.IndexOf("&lt;" + tag, StringComparison.OrdinalIgnoreCase);
				}
			}

			return index;
		}
		/// <summary>
		/// The order of steps matters. All schemas are loaded first so SchemaFiles is complete, and
		/// schema.Import reads each file before SetLocalSchemaLocation rewrites it.
		/// </summary>
		private DomainModel Parse()
		{
			LoadSchema(FileName);

			var schema = new DataObjects.Schema();
			foreach (var fileName in SchemaFiles)
				schema.Import(www.w3.org.Item2001.XMLSchema.schema.Load(fileName), Path.GetFileNameWithoutExtension(fileName));

			if (Settings.SetLocalSchemaLocation)
			{
				SetLocalSchemaLocation(SchemaFiles);
			}

			var model = new DomainModel();
			DomainObject domainObject;
			NamespaceMapping namespaceMappingOut;
			String namespaceDataStore;
			foreach (var item in schema.SimpleTypes)
			{
				// Only simple types with a restriction holding at least one enumeration value
				// become domain objects.
				if (item.Item.Content.restriction != null && item.Item.Content.restriction.enumeration != null && item.Item.Content.restriction.enumeration.Count > 0)
				{
					if (item.Parent.targetNamespace != null)
					{
						namespaceDataStore = item.Parent.targetNamespace.ToString();
						if (Settings.NamespaceMappings.Contains(namespaceDataStore))
							namespaceMappingOut = Settings.NamespaceMappings[namespaceDataStore];
						else
							namespaceMappingOut = null;
					}
					else
					{
						namespaceDataStore = null;
						namespaceMappingOut = null;
					}

					// A mapping flagged Ignore drops the type. A type with no target namespace or
					// no mapping is always kept.
					if (namespaceMappingOut != null && namespaceMappingOut.Ignore)
					{
						continue;
					}

					domainObject = new DomainObject()
						{
							Name = item.Item.Content.name,
							NameInDataStore = item.Item.Content.name,
							NamespaceInDataStore = namespaceDataStore,
							Namespace = namespaceMappingOut != null ? namespaceMappingOut.NewNamespace : GetNamespace(item.FileName)
						};
					foreach (var valueItem in item.Item.Content.restriction.enumeration)
						domainObject.Values.Add(valueItem.Content.value, valueItem.Content.id);
					model.DomainObjects.Add(domainObject);
				}
			}
			// Every element becomes a DomainObject with only its names set.
			foreach (var item in schema.Elements)
			{
				domainObject = new DomainObject()
				{
					Name = item.Item.Content.name,
					NameInDataStore = item.Item.Content.name
				};
				model.DomainObjects.Add(domainObject);
			}

			return model;
		}
		#endregion

		#region Constructors

		/// <summary>
		/// The private constructor means instances come only from NewDomainModel.
		/// </summary>
		private XsdHelper()
		{
		}

		#endregion
	}
}
