/*
 * Represents one log context row with four plain fields. Setters only store values and do no
 * change tracking. Default values, dirty checks, field loading, copying, importing and validation
 * are all delegated to the LogContextManager reached through
 * SystemContext.Current.ConfigEntityFacade, so those calls need that context to be available. The
 * explicit ILogContext properties read and write the same backing fields as the public ones.
 */
using Zendenia.Data;
using Zendenia.Logging;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Net.Services.V1;
using Zendenia.LogManager.Net.Services.V1.ConfigModel;
using Zendenia.LogManager.Data.ConfigModel;

namespace Zendenia.LogManager.Net.Services.V1
{
	public class LogContext : ServiceDataRowBase, ILogContext, Zendenia.Data.IDataRowContextProvider
	{
		#region Public Properties

		private string _Category;
		/// <summary>
		/// Gets or sets the LogContext Category.
		/// </summary>
		public string Category
		{
			get { return _Category; }
			set
			{
				_Category = value;
			}
		}

		private string _Content;
		/// <summary>
		/// Gets or sets the LogContext Content.
		/// </summary>
		public string Content
		{
			get { return _Content; }
			set
			{
				_Content = value;
			}
		}

		private EventType? _EventTypeId;
		/// <summary>
		/// Gets or sets the LogContext EventTypeId.
		/// </summary>
		public EventType? EventTypeId
		{
			get { return _EventTypeId; }
			set
			{
				_EventTypeId = value;
			}
		}

		private int? _LogContextId;
		/// <summary>
		/// Gets or sets the LogContext LogContextId.
		/// </summary>
		public int? LogContextId
		{
			get { return _LogContextId; }
			set
			{
				_LogContextId = value;
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Calls the base constructor implicitly with no row state and applies no defaults.
		/// </summary>
		public LogContext()
		{
		}
		public LogContext(bool initializeDefaultValues) : this(initializeDefaultValues, null)
		{
		}
		public LogContext(bool initializeDefaultValues, DataRowState? dataRowState) : base(dataRowState)
		{
			// Defaults are applied only on request. ResourceManager always passes false, so its
			// rows skip this step.
			if (initializeDefaultValues)
				SystemContext.Current.ConfigEntityFacade.LogContextManager.InitializeDefaultValues(this);
		}

		#endregion

		#region ILogContext

		/// <summary>
		/// Dirtiness is asked of the manager on every read instead of being kept as a flag on the
		/// row.
		/// </summary>
		protected override bool IsDirty
		{
			get { return SystemContext.Current.ConfigEntityFacade.LogContextManager.IsDirty(this); }
		}

		public void LoadInstanceField(Data.Fields.LogContextField fieldId, object value, bool cascade)
		{
			// The cascade flag is forwarded, and the two trailing arguments are always false from
			// here.
			SystemContext.Current.ConfigEntityFacade.LogContextManager.LoadInstanceField(this, fieldId, value, cascade, false, false);
		}
		public void LoadInstanceField(string fieldName, object value, bool cascade)
		{
			SystemContext.Current.ConfigEntityFacade.LogContextManager.LoadInstanceField(this, fieldName, value, cascade, false, false);
		}

		/// <summary>
		/// Returns whatever row the manager produces. This instance is passed in as the source.
		/// </summary>
		public LogContext Copy()
		{
			return SystemContext.Current.ConfigEntityFacade.LogContextManager.Copy(this);
		}
		public LogContext Copy(CopySettings settings)
		{
			return SystemContext.Current.ConfigEntityFacade.LogContextManager.Copy(this, settings);
		}

		public void Import(Data.ILogContext item)
		{
			// Copies from any ILogContext implementation into this row through the manager.
			SystemContext.Current.ConfigEntityFacade.LogContextManager.Import(this, item);
		}
		public void Import(Data.ILogContext item, CopySettings settings)
		{
			SystemContext.Current.ConfigEntityFacade.LogContextManager.Import(this, item, settings);
		}

		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			// The result comes from the manager's rules and is returned as a BrokenRuleCollection.
			return SystemContext.Current.ConfigEntityFacade.LogContextManager.Validate(this);
		}
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			return SystemContext.Current.ConfigEntityFacade.LogContextManager.Validate(this, settings);
		}

		/// <summary>
		/// Shares the backing field with the public property, so a value set through the interface
		/// is visible through the property.
		/// </summary>
		string Data.ILogContext.Category
		{
			get { return this._Category; }
			set { _Category = value; }
		}
		string Data.ILogContext.Content
		{
			get { return this._Content; }
			set { _Content = value; }
		}
		EventType? Data.ILogContext.EventTypeId
		{
			get { return this._EventTypeId; }
			set { _EventTypeId = value; }
		}
		int? Data.ILogContext.LogContextId
		{
			get { return this._LogContextId; }
			set { _LogContextId = value; }
		}

		#endregion
	}
}
