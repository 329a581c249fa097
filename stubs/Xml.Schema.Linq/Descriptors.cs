// Stand-in for the LinqToXsd runtime's schema descriptors (content models, facets, wildcards, validation states); of these only enumerations and wildcards are applied.
using System.Collections.Generic;
using System.Xml.Linq;

namespace Xml.Schema.Linq
{
	public enum SchemaOrigin
	{
		Fragment,
		Element,
		Text
	}

	public enum XmlSchemaWhiteSpace
	{
		Preserve,
		Replace,
		Collapse
	}

	[System.Flags]
	public enum RestrictionFlags
	{
		Enumeration = 1
	}

	public class ContentModelEntity
	{
		public static readonly ContentModelEntity Default = new ContentModelEntity();
	}

	public class SequenceContentModelEntity : ContentModelEntity
	{
		public SequenceContentModelEntity(params ContentModelEntity[] items)
		{
		}
	}

	public class NamedContentModelEntity : ContentModelEntity
	{
		public NamedContentModelEntity(XName name)
		{
		}
	}

	/// <summary>
	/// The facets of a restricted simple type; only the enumeration is checked (by the validators).
	/// </summary>
	public class RestrictionFacets
	{
		public RestrictionFacets(RestrictionFlags flags, object[] enumeration, int fractionDigits, int length, object maxExclusive, object maxInclusive, int maxLength, object minExclusive, object minInclusive, int minLength, object[] patterns, int totalDigits, XmlSchemaWhiteSpace whiteSpace)
		{
			this.Flags = flags;
			this.Enumeration = enumeration;
		}

		internal RestrictionFlags Flags { get; private set; }
		internal object[] Enumeration { get; private set; }
	}

	public class WildCard
	{
		public static readonly WildCard DefaultWildCard = new WildCard("##any", "");

		public WildCard(string @namespace, string targetNamespace)
		{
			this.Namespaces = @namespace.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
			this.TargetNamespace = targetNamespace;
		}

		private string[] Namespaces { get; set; }
		private string TargetNamespace { get; set; }

		/// <summary>
		/// True when an element of the given namespace matches the wildcard (##any, ##other, ##local, ##targetNamespace or a URI list).
		/// </summary>
		internal bool Allows(string @namespace)
		{
			foreach (var item in this.Namespaces)
			{
				if (item == "##any"
					|| (item == "##other" && @namespace.Length > 0 && @namespace != this.TargetNamespace)
					|| (item == "##local" && @namespace.Length == 0)
					|| (item == "##targetNamespace" && @namespace == this.TargetNamespace)
					|| item == @namespace)
					return true;
			}
			return false;
		}
	}

	public class Set<T>
	{
		public Set(T item)
		{
		}
	}

	public class SingleTransition
	{
		public SingleTransition(WildCard wildCard, int nextState)
		{
		}
	}

	public class Transitions
	{
		public Transitions(SingleTransition[] items)
		{
		}
	}

	public class FSM
	{
		public FSM(int start, Set<int> accepting, Dictionary<int, Transitions> transitions)
		{
		}
	}

	public class LinqToXsdException : System.Exception
	{
		public LinqToXsdException(string message) : base(message)
		{
		}
	}
}
