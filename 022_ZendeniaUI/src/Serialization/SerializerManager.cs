/*
 * Serializes business objects through a swappable ISerializer, building fresh SerializerSettings
 * on every call. The shorter overloads fill in defaults and pass through to the full overload.
 * That overload excludes the data-row state and business-rule properties and DataItem by name,
 * adds any caller property items, and hands value and settings to Serializer.Serialize. Current is
 * created lazily on first access and wraps a new Serializer.
 */
using Zendenia.Serialization;
using System;
using System.Collections.Generic;

namespace Zendenia.UI.Serialization
{
	public class SerializerManager
	{
		#region Public Properties

		public static SerializerManager Current
		{
			get { return _Current.Value; }
		}

		public ISerializer Serializer { get; set; }

		#endregion

		#region Private Fields

		/// <summary>
		/// Lazy&lt;T&gt; built from a factory alone defaults to thread-safe
		/// execution-and-publication mode, so GetSerializerManager runs once even if Current is
		/// first read from several threads at once.
		/// </summary>
		private static readonly Lazy<SerializerManager> _Current = new Lazy<SerializerManager>(GetSerializerManager);

		#endregion

		#region Constructors

		public SerializerManager(ISerializer serializer)
		{
			this.Serializer = serializer;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Leaves out the row state, the business rules and the DataItem property.
		/// </summary>
		public string SerializeBusinessObject(object value)
		{
			// Uses compact output and drops both the state properties and DataItem.
			return this.SerializeBusinessObject(value, Formatting.None, true, true);
		}

		public string SerializeBusinessObject(object value, Formatting formatting, bool ignoreBusinessBaseState, bool ignoreDataItem)
		{
			return this.SerializeBusinessObject(value, formatting, ignoreBusinessBaseState, ignoreDataItem, null, default(DisplayPositionPolicy), null);
		}

		public string SerializeBusinessObject(object value, Formatting formatting, bool ignoreBusinessBaseState, bool ignoreDataItem, IEnumerable<PropertyItem> propertyItems, DisplayPositionPolicy defaultDisplayPositionPolicy, int? defaultDisplayPosition)
		{
			// A new settings object per call keeps exclusions from one call out of the next.
			var typeItem = new SerializerSettings() { Formatting = formatting, DefaultDisplayPositionPolicy = defaultDisplayPositionPolicy, DefaultDisplayPosition = defaultDisplayPosition };
			if (ignoreBusinessBaseState)
			{
				typeItem.PropertyItems.AddExcludedItem("DataRowBusinessRules");
				typeItem.PropertyItems.AddExcludedItem("DataRowStateIsDeleted");
				typeItem.PropertyItems.AddExcludedItem("DataRowStateIsDirty");
				typeItem.PropertyItems.AddExcludedItem("DataRowStateIsNew");
				typeItem.PropertyItems.AddExcludedItem("DataRowStateIsSelfDirty");
			}
			if (ignoreDataItem)
				typeItem.PropertyItems.AddExcludedItem("DataItem");
			// Caller property items are added after the built-in exclusions.
			typeItem.PropertyItems.AddRange(propertyItems);
			return this.Serializer.Serialize(value, typeItem);
		}

		#endregion

		#region Private Methods

		private static SerializerManager GetSerializerManager()
		{
			return new SerializerManager(new Serializer());
		}

		#endregion

	}
}
