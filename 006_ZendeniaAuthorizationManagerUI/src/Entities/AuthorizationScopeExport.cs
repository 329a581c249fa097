/*
 * Represents one export setting of an authorization scope: a file path, an XML node and flags for
 * what to include. All behaviour is routed through AuthorizationScopeExportManager, reached as
 * SystemContext.Current.EntityFacade for in-memory work and as SystemContext.Current.DataPortal
 * for loading and saving. The public property setters never write the backing fields themselves.
 * They normalize the value, wrap it with the old value in a change-event object and, unless that
 * is cancelled, hand it to LoadInstanceField, which forwards to the manager. The explicit
 * IAuthorizationScopeExport members read and write the fields directly and bypass that path.
 */
using System;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	public sealed class AuthorizationScopeExport : Core.BusinessBase, IAuthorizationScopeExport, IDataRowContextProvider
	{
		//Business Properties and Methods

		private long? _AuthorizationScopeExportId = default(long?);

		private long _AuthorizationScopeId = 0;

		private bool _CreateMissingFile = false;

		private string _FilePath = string.Empty;

		private bool _IncludeResourceItems = false;

		private bool _IncludeUserItems = false;

		private bool _IsEnabled = false;

		private string _XmlNode = string.Empty;

		public long? AuthorizationScopeExportId
		{
			get
			{
				var args = new PropertyEventData<long?>(_AuthorizationScopeExportId);
				return args.Value;
			}
			// Because this setter is internal, it is closed to callers outside the assembly, while
			// the interface member further down still writes the field freely.
			internal set
			{
				// The value passes through ValidationManager before the change event is built, so
				// the event and the stored value carry the normalized number.
				value = ValidationManager.GetValidInt64(value, null, null);
				var args = new PropertyChangeEventData<long?>(value, _AuthorizationScopeExportId);
				if (!args.Cancel)
				{
					// The three true arguments ask the manager to cascade, raise PropertyChanged
					// and update the row state; the manager writes the field, not this setter.
					LoadInstanceField("AuthorizationScopeExportId", args.Value, true, true, true);
				}
			}
		}

		public long AuthorizationScopeId
		{
			get
			{
				var args = new PropertyEventData<long>(_AuthorizationScopeId);
				return args.Value;
			}
			set
			{
				value = ValidationManager.GetValidInt64(value, null, null);
				var args = new PropertyChangeEventData<long>(value, _AuthorizationScopeId);
				if (!args.Cancel)
				{
					LoadInstanceField("AuthorizationScopeId", args.Value, true, true, true);
				}
			}
		}

		public bool CreateMissingFile
		{
			get
			{
				var args = new PropertyEventData<bool>(_CreateMissingFile);
				return args.Value;
			}
			set
			{
				// Boolean flags skip ValidationManager, so the caller's value goes straight into
				// the change event.
				var args = new PropertyChangeEventData<bool>(value, _CreateMissingFile);
				if (!args.Cancel)
				{
					LoadInstanceField("CreateMissingFile", args.Value, true, true, true);
				}
			}
		}

		public string FilePath
		{
			get
			{
				var args = new PropertyEventData<string>(_FilePath);
				return args.Value;
			}
			set
			{
				// GetValidString is called with false and 500 before the change check, so the
				// stored text is whatever ValidationManager returns rather than the raw argument.
				value = ValidationManager.GetValidString(value, false, 500);
				var args = new PropertyChangeEventData<string>(value, _FilePath);
				if (!args.Cancel)
				{
					LoadInstanceField("FilePath", args.Value, true, true, true);
				}
			}
		}

		public bool IncludeResourceItems
		{
			get
			{
				var args = new PropertyEventData<bool>(_IncludeResourceItems);
				return args.Value;
			}
			set
			{
				var args = new PropertyChangeEventData<bool>(value, _IncludeResourceItems);
				if (!args.Cancel)
				{
					LoadInstanceField("IncludeResourceItems", args.Value, true, true, true);
				}
			}
		}

		public bool IncludeUserItems
		{
			get
			{
				var args = new PropertyEventData<bool>(_IncludeUserItems);
				return args.Value;
			}
			set
			{
				var args = new PropertyChangeEventData<bool>(value, _IncludeUserItems);
				if (!args.Cancel)
				{
					LoadInstanceField("IncludeUserItems", args.Value, true, true, true);
				}
			}
		}

		public bool IsEnabled
		{
			get
			{
				var args = new PropertyEventData<bool>(_IsEnabled);
				return args.Value;
			}
			set
			{
				var args = new PropertyChangeEventData<bool>(value, _IsEnabled);
				if (!args.Cancel)
				{
					LoadInstanceField("IsEnabled", args.Value, true, true, true);
				}
			}
		}

		public string XmlNode
		{
			get
			{
				var args = new PropertyEventData<string>(_XmlNode);
				return args.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false, 500);
				var args = new PropertyChangeEventData<string>(value, _XmlNode);
				if (!args.Cancel)
				{
					LoadInstanceField("XmlNode", args.Value, true, true, true);
				}
			}
		}

		//Reference Properties and Methods

		private AuthorizationScope _AuthorizationScope = null;
		public AuthorizationScope AuthorizationScope
		{
			get
			{
				return _AuthorizationScope;
			}
			set
			{
				// The reference gets no ValidationManager step and goes straight into the change
				// event.
				var args = new PropertyChangeEventData<AuthorizationScope>(value, _AuthorizationScope);
				if (!args.Cancel)
				{
					// Unlike the scalar properties, updateState is false here, so assigning the
					// related scope does not ask the manager to update the row state.
					LoadInstanceField("AuthorizationScope", args.Value, true, true, false);
				}
			}
		}

		/// <summary>
		/// The manager computes the key under which this entity's data row is stored, and does so
		/// on every read.
		/// </summary>
		protected override string DataRowStorageKey
		{
			get
			{
				return SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.GetKey(this);
			}
		}

		/// <summary>
		/// Busy and dirty states are asked of the manager on each read rather than kept on the
		/// entity.
		/// </summary>
		public override bool DataRowIsBusy
		{
			get
			{
				return SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.DataRowIsBusy(this);
			}
		}

		public override bool DataRowStateIsDirty
		{
			get
			{
				return SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.DataRowStateIsDirty(this);
			}
		}

		public async Task<AuthorizationScope> LoadAuthorizationScopeAsync()
		{
			// The short overload loads without refresh, raises PropertyChanged and passes no
			// criteria or strategy context, then returns whatever the AuthorizationScope property
			// holds afterwards.
			await LoadAuthorizationScopeAsync(false, true, null, null).ConfigureAwait(false);
			return AuthorizationScope;
		}

		public async Task<AuthorizationScope> LoadAuthorizationScopeAsync(bool refresh, bool raisePropertyChanged, FetchCriteria<AuthorizationScopeField, AuthorizationScopeRelation> criteria, string strategyContext)
		{
			// The data portal loads the scope into this entity; the method then reads the result
			// back from the property rather than taking a return value.
			await SystemContext.Current.DataPortal.AuthorizationScopeExportManager.LoadAuthorizationScopeAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
			return AuthorizationScope;
		}

		public AuthorizationScope LoadAuthorizationScope(AuthorizationScope item)
		{
			// Sets an already available scope through the same manager path as the property setter
			// but without a change event, so nothing can cancel it; the method returns the item
			// passed in.
			LoadInstanceField("AuthorizationScope", item, true, true, false);
			return item;
		}

		/// <summary>
		/// Both overloads forward to the manager. One names the field by an
		/// AuthorizationScopeExportField value, the other by the name string that the property
		/// setters use.
		/// </summary>
		public void LoadInstanceField(AuthorizationScopeExportField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.LoadInstanceField(this, fieldId, value, cascade, raisePropertyChanged, updateState);
		}

		public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);
		}

		public void AcceptChanges()
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.AcceptChanges(this);
		}

		public AuthorizationScopeExport Copy()
		{
			// Null settings make both Copy overloads share the single manager call.
			return Copy(null);
		}

		public AuthorizationScopeExport Copy(CopySettings settings)
		{
			var returnValue = SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.Copy(this, settings);
			return returnValue;
		}

		public void Import(IAuthorizationScopeExport item)
		{
			// Null settings let both Import overloads share one manager call.
			Import(item, null);
		}

		public void Import(IAuthorizationScopeExport item, CopySettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.Import(this, item, settings);
		}

		public async Task<AuthorizationScopeExport> SaveItemAsync()
		{
			// Returns the entity the data portal yields from the save; the other overloads differ
			// only by passing a SaveMode or SaveSettings.
			var e = await SystemContext.Current.DataPortal.AuthorizationScopeExportManager.SaveItemAsync(this).ConfigureAwait(false);
			return e;
		}

		public async Task<AuthorizationScopeExport> SaveItemAsync(SaveMode mode)
		{
			var e = await SystemContext.Current.DataPortal.AuthorizationScopeExportManager.SaveItemAsync(this, mode).ConfigureAwait(false);
			return e;
		}

		public async Task<AuthorizationScopeExport> SaveItemAsync(SaveSettings settings)
		{
			var e = await SystemContext.Current.DataPortal.AuthorizationScopeExportManager.SaveItemAsync(this, settings).ConfigureAwait(false);
			return e;
		}

		public BrokenRuleCollection Validate()
		{
			return SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.Validate(this);
		}

		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.Validate(this, settings);
		}

		public void Initialize()
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.Initialize(this);
		}

		public void Initialize(InitializeSettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.Initialize(this, settings);
		}

		/// <summary>
		/// These interface members read and write the backing fields directly, with no validation,
		/// change event or manager call. Values set this way raise no PropertyChanged and skip the
		/// checks in the public setters.
		/// </summary>
		long? IAuthorizationScopeExport.AuthorizationScopeExportId { get { return _AuthorizationScopeExportId; } set { _AuthorizationScopeExportId = value; } }

		long IAuthorizationScopeExport.AuthorizationScopeId { get { return _AuthorizationScopeId; } set { _AuthorizationScopeId = value; } }

		bool IAuthorizationScopeExport.CreateMissingFile { get { return _CreateMissingFile; } set { _CreateMissingFile = value; } }

		string IAuthorizationScopeExport.FilePath { get { return _FilePath; } set { _FilePath = value; } }

		bool IAuthorizationScopeExport.IncludeResourceItems { get { return _IncludeResourceItems; } set { _IncludeResourceItems = value; } }

		bool IAuthorizationScopeExport.IncludeUserItems { get { return _IncludeUserItems; } set { _IncludeUserItems = value; } }

		bool IAuthorizationScopeExport.IsEnabled { get { return _IsEnabled; } set { _IsEnabled = value; } }

		string IAuthorizationScopeExport.XmlNode { get { return _XmlNode; } set { _XmlNode = value; } }

		IAuthorizationScope IAuthorizationScopeExport.AuthorizationScope
		{
			get { return _AuthorizationScope; }
			set
			{
				// UpdateChildProperty sees the old and new scope before the field changes. The as
				// cast stores null when the value is an IAuthorizationScope that is not an
				// AuthorizationScope.
				UpdateChildProperty(_AuthorizationScope, value);
				_AuthorizationScope = value as AuthorizationScope;
			}
		}

		public AuthorizationScopeExport()
		{
		}

		/// <summary>
		/// Passes the optional row state to the base class, while the parameterless constructor
		/// calls the base's parameterless constructor.
		/// </summary>
		public AuthorizationScopeExport(DataRowState? dataRowState)
			: base(dataRowState)
		{
		}
	}
}
