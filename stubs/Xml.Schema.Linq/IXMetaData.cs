// Stand-in for the LinqToXsd runtime's metadata interfaces, which the generated classes implement.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Xml.Schema.Linq
{
	public interface ILinqToXsdTypeManager
	{
		XmlSchemaSet Schemas { get; set; }
		Dictionary<XName, Type> GlobalTypeDictionary { get; }
		Dictionary<XName, Type> GlobalElementDictionary { get; }
		Dictionary<Type, Type> RootContentTypeMapping { get; }
	}

	public interface IXMetaData
	{
		Dictionary<XName, Type> LocalElementsDictionary { get; }
		XTypedElement Content { get; }
		XName SchemaName { get; }
		SchemaOrigin TypeOrigin { get; }
		ILinqToXsdTypeManager TypeManager { get; }
		ContentModelEntity GetContentModel();
		FSM GetValidationStates();
	}
}

namespace Xml.Schema.Linq.Extensions
{
	/// <summary>
	/// The generated files import this namespace; none of its members is called.
	/// </summary>
	public static class XTypedElementExtensions
	{
	}
}
