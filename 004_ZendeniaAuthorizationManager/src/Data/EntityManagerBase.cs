using System;
using System.Collections.Generic;
using System.Linq;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Security;

namespace Zendenia.AuthorizationManager.Data
{
	/// <summary>
	/// Base of the entity managers of the model and of the config model: the members over lists,
	/// the overloads and the copy of one item, which work alike for every entity; the managers
	/// supply what each entity holds.
	/// </summary>
	/// <typeparam name="TInterface">The entity interface.</typeparam>
	/// <typeparam name="TEntity">The entity type that copies are created as.</typeparam>
	/// <typeparam name="TList">The list type that list copies are created as.</typeparam>
	/// <typeparam name="TField">The field enumeration of the entity.</typeparam>
	public abstract class EntityManagerBase<TInterface, TEntity, TList, TField> : Zendenia.Data.EntityManagerBase
		where TInterface : class, IDataRowContextProvider
		where TEntity : TInterface
		where TList : IEnumerable<TInterface>
		where TField : struct
	{
		#region Public Methods

		/// <summary>
		/// Accepts the changes of the item and its children: a changed item becomes unchanged; a
		/// deleted item stays as it is.
		/// </summary>
		public void AcceptChanges(TInterface value)
		{
			this.AcceptItemChanges(value, null);
		}
		/// <summary>
		/// Accepts the changes of the items and forgets the keys of the items deleted from the list.
		/// </summary>
		public void AcceptChanges(IEnumerable<TInterface> value)
		{
			this.AcceptItemsChanges(value, null);
		}
		/// <summary>
		/// Creates a copy of the item; null settings copy all fields and merge all relations without
		/// the data row context. An item that the row filter leaves out gives null.
		/// </summary>
		public TEntity Copy(TInterface value, CopySettings copySettings)
		{
			return this.Copy(value, copySettings, string.Empty, string.Empty);
		}
		public TList Copy(IEnumerable<TInterface> value, CopySettings copySettings)
		{
			return this.Copy(value, copySettings, string.Empty, string.Empty);
		}
		/// <summary>
		/// Indicates whether the item or one of its children is busy in an asynchronous operation;
		/// here the item alone, which the managers of entities with children extend.
		/// </summary>
		public virtual bool DataRowIsBusy(TInterface value)
		{
			return (value as IBusyParentProvider)?.IsSelfBusy == true;
		}
		public bool DataRowIsBusy(IEnumerable<TInterface> value)
		{
			return value != null && value.Any(this.DataRowIsBusy);
		}
		/// <summary>
		/// Indicates whether the item or one of its children has changes to save; here the item
		/// alone, which the managers of entities with children extend.
		/// </summary>
		public virtual bool DataRowStateIsDirty(TInterface value)
		{
			return value != null && value.DataRowStateIsSelfDirty;
		}
		/// <summary>
		/// Indicates whether an item of the list has changes to save, or items were deleted from it.
		/// </summary>
		public bool DataRowStateIsDirty(IEnumerable<TInterface> value)
		{
			return this.IsDirtyItems(value);
		}
		/// <summary>
		/// Gets the key of the item: the key fields of a stored item, else a key "New:" and a GUID,
		/// which the item keeps as its data row context key.
		/// </summary>
		public abstract string GetKey(TInterface item);
		/// <summary>
		/// Copies the values of the source item into the destination item.
		/// </summary>
		public void Import(TEntity destination, TInterface source, CopySettings copySettings)
		{
			this.Import(destination, source, copySettings, string.Empty, string.Empty);
		}
		/// <summary>
		/// Combines the source items with the destination list as the merge option of the settings
		/// says; items are matched by their data row context keys.
		/// </summary>
		public void Import(TList destination, IEnumerable<TInterface> source)
		{
			this.Import(destination, source, null);
		}
		public void Import(TList destination, IEnumerable<TInterface> source, CopySettings copySettings)
		{
			this.Import(destination, source, copySettings, string.Empty, string.Empty);
		}
		/// <summary>
		/// Initializes the item; null settings reset all its fields to their default values.
		/// </summary>
		public void Initialize(TInterface value)
		{
			this.Initialize(value, null);
		}
		public void Initialize(TInterface value, InitializeSettings settings)
		{
			this.Initialize(value, settings, string.Empty, string.Empty);
		}
		public void Initialize(IEnumerable<TInterface> value)
		{
			this.Initialize(value, null);
		}
		public void Initialize(IEnumerable<TInterface> value, InitializeSettings settings)
		{
			this.Initialize(value, settings, string.Empty, string.Empty);
		}
		/// <summary>
		/// Sets a field of each item of the list.
		/// </summary>
		public void LoadInstanceField(IEnumerable<TInterface> items, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (items == null)
				return;
			foreach (var item in items)
			{
				this.LoadInstanceField(item, fieldName, value, cascade, raisePropertyChanged, updateState);
			}
		}
		public void LoadInstanceField(TInterface item, TField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			this.LoadInstanceField(item, fieldId.ToString(), value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>
		/// Sets a field or a relation of the item by its name, whatever its case. A key cascades to
		/// the children and a parent sets the key that refers to it; the item is told of the
		/// change with the two flags.
		/// </summary>
		public abstract void LoadInstanceField(TInterface item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState);
		/// <summary>
		/// Validates the item; null settings validate its own properties only. Property validation
		/// trims the texts and cuts them to their length.
		/// </summary>
		public BrokenRuleCollection Validate(TInterface value)
		{
			return this.Validate(value, null);
		}
		public abstract BrokenRuleCollection Validate(TInterface value, ValidationSettings settings);
		public BrokenRuleCollection Validate(IEnumerable<TInterface> value)
		{
			return this.Validate(value, null);
		}
		public BrokenRuleCollection Validate(IEnumerable<TInterface> value, ValidationSettings settings)
		{
			var result = new BrokenRuleCollection();
			if (value == null)
				return result;
			foreach (var item in value)
			{
				result.Import(this.Validate(item, settings));
			}
			return result;
		}

		#endregion
		#region Internal Methods

		/// <summary>
		/// parent names the entity whose children are being handled, child the entity whose parent
		/// is: the relation back to it is left alone, so a copy never runs in a circle.
		/// </summary>
		internal TEntity Copy(TInterface value, CopySettings copySettings, string parent, string child)
		{
			return (TEntity)this.CopyItem(value, copySettings, parent, child);
		}
		internal TList Copy(IEnumerable<TInterface> value, CopySettings copySettings, string parent, string child)
		{
			var result = (TList)this.ResourceFactory.CreateItems(this.Resource);
			this.ImportItems(result, value, copySettings, parent, child);
			return result;
		}
		internal void Import(TEntity destination, TInterface source, CopySettings copySettings, string parent, string child)
		{
			this.ImportItem(destination, source, copySettings, parent, child);
		}
		internal void Import(TList destination, IEnumerable<TInterface> source, CopySettings copySettings, string parent, string child)
		{
			this.ImportItems(destination, source, copySettings, parent, child);
		}
		internal abstract void Initialize(TInterface value, InitializeSettings settings, string parent, string child);
		internal void Initialize(IEnumerable<TInterface> value, InitializeSettings settings, string parent, string child)
		{
			if (value == null)
				return;
			foreach (var item in value)
			{
				this.Initialize(item, settings, parent, child);
			}
		}

		#endregion
		#region Protected Members

		/// <summary>
		/// Gets the factory that creates the entities and lists of the facade.
		/// </summary>
		protected abstract IResourceFactory ResourceFactory { get; }
		/// <summary>
		/// Gets the resource name of the entity, by which the factory creates it.
		/// </summary>
		protected string Resource { get; private set; }

		/// <summary>
		/// Makes a changed item unchanged; a deleted item stays as it is. The managers of entities
		/// with children accept theirs too.
		/// </summary>
		protected override void AcceptItemChanges(IDataRowContextProvider item, AcceptChangesSettings acceptChangesSettings)
		{
			var value = item as TInterface;
			if (value == null || value.DataRowStateIsDeleted || !this.DataRowStateIsDirty(value))
				return;
			value.SetDataRowContext(null, DataRowState.Unchanged);
		}
		protected override IDataRowContextProvider CopyItem(IDataRowContextProvider source, CopySettings copySettings, string parent, string child)
		{
			if (copySettings == null)
				copySettings = new CopySettings();
			if (!DataRowContextManager.IsValid(source, copySettings.RowFilter))
				return null;
			var result = this.ResourceFactory.CreateItem(this.Resource, null) as IDataRowContextProvider;
			this.ImportItem(result, source, copySettings, parent, child);
			return result;
		}
		protected override bool IsDirtyItem(IDataRowContextProvider item)
		{
			return this.DataRowStateIsDirty(item as TInterface);
		}
		protected override void InitializeItem(IDataRowContextProvider item, InitializeSettings settings)
		{
			this.Initialize(item as TInterface, settings);
		}
		/// <summary>
		/// Gives the item of no stored key a new one, unless it has its key already.
		/// </summary>
		protected string GetNewKey(TInterface item)
		{
			if (string.IsNullOrWhiteSpace(item.DataRowContextKey))
				item.DataRowContextKey = "New:" + Guid.NewGuid().ToString();
			return item.DataRowContextKey;
		}
		/// <summary>
		/// Gives the imported item the row state and the key of its source when the settings include
		/// the data row context, so merging a copy back finds the item it came from; else the row
		/// state that the settings name, if any.
		/// </summary>
		protected void SetDataRowContext(TInterface destination, TInterface source, CopySettings copySettings)
		{
			if (copySettings.IncludeDataRowContext)
				destination.SetDataRowContext(source, copySettings.DataRowState, this.GetKey(source));
			else if (copySettings.DataRowState != null)
				destination.SetDataRowContext(null, copySettings.DataRowState);
		}
		/// <summary>
		/// Indicates whether the settings initialize the field: its kind is among the field copy
		/// options and the settings' evaluator grants the property.
		/// </summary>
		protected bool IsIncluded(InitializeSettings settings, TInterface value, FieldCopyOptions option, DataType dataType, string propertyName)
		{
			if ((settings.FieldCopyOption & option) == 0)
				return false;
			var isKeyProperty = (option & FieldCopyOptions.PrimaryKeys) != 0;
			return settings.IncludedProperty(value as IPropertyAccessLevelProvider, isKeyProperty, false, false, dataType, propertyName, this.Resource);
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes the manager of the entity of the resource name.
		/// </summary>
		protected EntityManagerBase(string resource)
		{
			this.Resource = resource;
		}

		#endregion
	}
}
