using System.Collections.Generic;
using System.Linq;
namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>Represents a collection of claims.</summary>
	public sealed class ClaimCollection : Core.BusinessBaseCollection<Claim>
	{
		#region Constructors

		/// <summary>Initializes a new instance of the <see cref="ClaimCollection" /> class.</summary>
		public ClaimCollection()
		{
		}

		#endregion

		#region Methods

		/// <summary>Deserializes the specified value.</summary>
		/// <param name="value">Value to deserialize.</param>
		public static ClaimCollection Deserialize(string value)
		{
			return Deserialize(value, null);
		}
		/// <summary>Deserializes the specified value.</summary>
		/// <param name="value">Value to deserialize.</param>
		/// <param name="defaultValue">Default value.</param>
		public static ClaimCollection Deserialize(string value, ClaimCollection defaultValue)
		{
			// Null, empty or whitespace-only input skips the serializer and yields the default,
			// which is null when called from the single-argument overload.
			if (string.IsNullOrWhiteSpace(value) == true)
				return defaultValue;

			// Any serializer failure, including malformed text, is swallowed and turned into the
			// default value, so callers cannot tell bad input from empty input.
			try
			{
				// The stored form is the security-layer claim collection, not this UI collection,
				// so the two must keep the same ClaimType and Value fields.
				var dataItems = Zendenia.Serialization.SerializerManager.Current.Deserialize<Zendenia.Security.ClaimCollection>(value);
				var items = new ClaimCollection();

				// Only ClaimType and Value are carried over; any other state on the stored claims
				// is dropped.
				foreach (var claim in dataItems)
				{
					var item = new Claim();
					item.ClaimType = claim.ClaimType;
					item.Value = claim.Value;
					items.Add(item);
				}
				return items;
			}
			catch
			{
				return defaultValue;
			}
		}
		/// <summary>Serializes the current item.</summary>
		public string Serialize()
		{
			return Serialize(this);
		}
		/// <summary>Serializes the specified items.</summary>
		/// <param name="items">The items to serialize.</param>
		public static string Serialize(ClaimCollection items)
		{
			// Both null and an empty collection serialize to null, so Deserialize of that result
			// returns the default rather than an empty collection.
			if (items == null)
				return null;
			if (items.Count == 0)
				return null;

			// Items are mapped to security-layer claims so the text matches what Deserialize
			// expects to read back.
			var dataItems = new Zendenia.Security.ClaimCollection();

			foreach (var item in items)
			{
				var dataItem = new Zendenia.Security.Claim();
				dataItem.ClaimType = item.ClaimType;
				dataItem.Value = item.Value;
				dataItems.Add(dataItem);
			}
			return Zendenia.Serialization.SerializerManager.Current.SerializeObject(dataItems);
		}
		/// <summary>Accepts all changes made to all items and sets the new state values.</summary>
		public void AcceptChanges()
		{
			SystemContextConfig.Current.EntityFacade.ClaimManager.AcceptChanges(this);
		}
		/// <summary>Creates a new ClaimCollection that is a copy of the current instance.</summary>
		/// <returns>A new ClaimCollection that is a copy of this instance.</returns>
		public ClaimCollection Copy()
		{
			return Copy(null);
		}
		/// <summary>Creates a new ClaimCollection that is a copy of the current instance.</summary>
		/// <param name="settings">Settings for copying claim objects.</param>
		/// <returns>A new ClaimCollection that is a copy of this instance.</returns>
		public ClaimCollection Copy(Zendenia.Data.CopySettings settings)
		{
			var item = SystemContextConfig.Current.EntityFacade.ClaimManager.Copy(this, settings);
			return item;
		}
		/// <summary>Loads all the items for the current collection from the specified items.</summary>
		/// <param name="items">Items whose property values will be copied to the current collection.</param>
		public void Import(IEnumerable<AuthorizationManager.Data.IClaim> items)
		{
			SystemContextConfig.Current.EntityFacade.ClaimManager.Import(this, items);
		}
		/// <summary>Loads all the items for the current collection from the specified items.</summary>
		/// <param name="items">Items whose property values will be copied to the current collection.</param>
		/// <param name="settings">Copy settings.</param>
		public void Import(IEnumerable<AuthorizationManager.Data.IClaim> items, Zendenia.Data.CopySettings settings)
		{
			SystemContextConfig.Current.EntityFacade.ClaimManager.Import(this, items, settings);
		}
		/// <summary>Checks if all items are valid.</summary>
		/// <returns>A collection of broken rules.</returns>
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			return SystemContextConfig.Current.EntityFacade.ClaimManager.Validate(this);
		}
		/// <summary>Checks if all items are valid.</summary>
		/// <param name="settings">Validation settings.</param>
		/// <returns>A collection of broken rules.</returns>
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			return SystemContextConfig.Current.EntityFacade.ClaimManager.Validate(this, settings);
		}
		/// <summary>Loads the items into the collection with default values.</summary>
		public void Initialize()
		{
			SystemContextConfig.Current.EntityFacade.ClaimManager.Initialize(this);
		}
		/// <summary>Loads the items into the collection with default values.</summary>
		/// <param name="settings">Initialize settings.</param>
		public void Initialize(Zendenia.Data.InitializeSettings settings)
		{
			SystemContextConfig.Current.EntityFacade.ClaimManager.Initialize(this, settings);
		}

		#endregion
	}
}
