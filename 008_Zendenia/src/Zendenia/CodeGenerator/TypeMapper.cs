using System;
using System.CodeDom;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// Maps .NET type names to property types and back, and gives templates plural names and C# literals.
	/// </summary>
	public static class TypeMapper
	{
		#region Fields

		/// <summary>
		/// The C# keywords of the types that <see cref="PropertyType"/> names.
		/// </summary>
		private static readonly Dictionary<string, PropertyType> _Aliases = new Dictionary<string, PropertyType>()
		{
			{ "bool", PropertyType.Boolean }, { "char", PropertyType.Char }, { "decimal", PropertyType.Decimal }, { "double", PropertyType.Double },
			{ "byte", PropertyType.Byte }, { "short", PropertyType.Int16 }, { "int", PropertyType.Int32 }, { "long", PropertyType.Int64 },
			{ "object", PropertyType.Object }, { "sbyte", PropertyType.SByte }, { "float", PropertyType.Single }, { "string", PropertyType.String },
			{ "ushort", PropertyType.UInt16 }, { "uint", PropertyType.UInt32 }, { "ulong", PropertyType.UInt64 }, { "byte[]", PropertyType.Binary },
		};
		private static readonly System.Data.Entity.Infrastructure.Pluralization.EnglishPluralizationService _PluralizationService = new System.Data.Entity.Infrastructure.Pluralization.EnglishPluralizationService();
		private static readonly Microsoft.CSharp.CSharpCodeProvider _CodeProvider = new Microsoft.CSharp.CSharpCodeProvider();

		#endregion

		#region Methods

		/// <summary>
		/// Returns the type name without its nullable form ("int?", "Nullable&lt;int&gt;" or "System.Nullable&lt;int&gt;" give "int").
		/// </summary>
		public static string GetNotNullableTypeName(string typeName)
		{
			if (typeName == null)
				return null;
			if (typeName.EndsWith("?"))
				return typeName.Substring(0, typeName.Length - 1);
			foreach (var prefix in new[] { "System.Nullable<", "Nullable<" })
			{
				if (typeName.StartsWith(prefix) && typeName.EndsWith(">"))
					return typeName.Substring(prefix.Length, typeName.Length - prefix.Length - 1);
			}
			return typeName;
		}

		/// <summary>
		/// Returns the English plural of a name, e.g. "Categories" for "Category".
		/// </summary>
		public static string GetPluralName(string name)
		{
			if (string.IsNullOrWhiteSpace(name))
				return name;
			return _PluralizationService.Pluralize(name);
		}

		/// <summary>
		/// Returns the property type of a type name given as C# keyword ("int"), as .NET name with or without "System."
		/// ("System.Int32", "Int32") or in a nullable form; Unknown for any other name.
		/// </summary>
		public static PropertyType GetPropertyType(string typeName)
		{
			PropertyType result;

			typeName = GetNotNullableTypeName(typeName);
			if (string.IsNullOrWhiteSpace(typeName))
				return PropertyType.Unknown;
			if (_Aliases.TryGetValue(typeName, out result))
				return result;
			if (typeName.StartsWith("System."))
				typeName = typeName.Substring(7);
			if (typeName == "Byte[]")
				return PropertyType.Binary;
			if (typeName == "Xml.Linq.XElement")
				return PropertyType.Xml;
			if (typeName != "Binary" && typeName != "Xml" && Enum.IsDefined(typeof(PropertyType), typeName))
				return (PropertyType)Enum.Parse(typeof(PropertyType), typeName);
			return PropertyType.Unknown;
		}

		/// <summary>
		/// Returns the C# type name of a property type: its keyword where C# has one, else its .NET name; null for Unknown.
		/// </summary>
		public static string GetTypeName(PropertyType type)
		{
			switch (type)
			{
				case PropertyType.Unknown:
					return null;
				case PropertyType.Xml:
					return "System.Xml.Linq.XElement";
				default:
					var alias = _Aliases.FirstOrDefault(o => o.Value == type).Key;
					return alias ?? "System." + type;
			}
		}

		/// <summary>
		/// Returns the value as C# source text: a literal for null, strings, characters, Booleans and numbers, the members
		/// of an enum joined by '|', and a constructor call for DateTime, TimeSpan and Guid values.
		/// </summary>
		public static string GetValueAsString(object value)
		{
			CodeExpression expression;

			if (value is Enum)
				return string.Join(" | ", value.ToString().Split(new[] { ", " }, StringSplitOptions.None).Select(o => value.GetType().FullName.Replace('+', '.') + "." + o));
			else if (value is DateTime)
				expression = new CodeObjectCreateExpression(typeof(DateTime), new CodePrimitiveExpression(((DateTime)value).Ticks), new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(DateTimeKind)), ((DateTime)value).Kind.ToString()));
			else if (value is TimeSpan)
				expression = new CodeObjectCreateExpression(typeof(TimeSpan), new CodePrimitiveExpression(((TimeSpan)value).Ticks));
			else if (value is Guid)
				expression = new CodeObjectCreateExpression(typeof(Guid), new CodePrimitiveExpression(value.ToString()));
			else
				expression = new CodePrimitiveExpression(value);

			using (var writer = new StringWriter(System.Globalization.CultureInfo.InvariantCulture))
			{
				_CodeProvider.GenerateCodeFromExpression(expression, writer, null);
				return writer.ToString();
			}
		}

		/// <summary>
		/// Returns true for the property types of .NET value types: all but Unknown, Object, String, Xml and Binary.
		/// </summary>
		public static bool IsValueType(PropertyType type)
		{
			switch (type)
			{
				case PropertyType.Unknown:
				case PropertyType.Object:
				case PropertyType.String:
				case PropertyType.Xml:
				case PropertyType.Binary:
					return false;
				default:
					return true;
			}
		}

		#endregion
	}
}
