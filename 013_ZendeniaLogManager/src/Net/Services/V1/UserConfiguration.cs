/*
 * Holds one user configuration as a service data row: its name, the news-at-startup flag, the
 * start page and its id. It also carries a ServerConnections collection for its child connections.
 * Defaults, dirty checks, loading, copying, importing and validation are all delegated to the
 * UserConfigurationManager of SystemContext.Current.ConfigEntityFacade. The explicit
 * IUserConfiguration members share the same backing fields and collection reference as the public
 * properties. Nothing here keeps ServerConnections consistent with each child's
 * UserConfigurationId or UserConfiguration back-reference.
 */
using System.Collections.Generic;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;

namespace Zendenia.LogManager.Net.Services.V1
{
	/// <summary>Represents a data row that holds the properties of a user configuration.</summary>
	public class UserConfiguration :
		Zendenia.Data.ServiceDataRowBase,
		Zendenia.LogManager.Data.IUserConfiguration
	{
#region Private Members

		/// <summary>
		/// These fields back both the public properties and the explicit interface members. No
		/// setter validates its value or records a change.
		/// </summary>
		private string _Name;
		private bool _ShowNewsAtStartup;
		/// <summary>
		/// Holds the PageType enum's zero value until it is set or given a default.
		/// </summary>
		private Zendenia.LogManager.Data.PageType _StartPageId;
		/// <summary>
		/// Nullable here, while ServerConnection.UserConfigurationId is a plain int.
		/// </summary>
		private int? _UserConfigurationId;

#endregion
#region Public Interface

		/// <summary>Gets or sets the value of the Name property.</summary>
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		/// <summary>Gets or sets the value of the ShowNewsAtStartup property.</summary>
		public bool ShowNewsAtStartup
		{
			get { return _ShowNewsAtStartup; }
			set { _ShowNewsAtStartup = value; }
		}

		/// <summary>Gets or sets the value of the StartPageId property.</summary>
		public Zendenia.LogManager.Data.PageType StartPageId
		{
			get { return _StartPageId; }
			set { _StartPageId = value; }
		}

		/// <summary>Gets or sets the value of the UserConfigurationId property.</summary>
		public int? UserConfigurationId
		{
			get { return _UserConfigurationId; }
			set { _UserConfigurationId = value; }
		}

		/// <summary>Initializes a new instance of the object.</summary>
		public UserConfiguration()
		{
		}
		/// <summary>Initializes a new instance of the object.</summary>
		/// <param name="initializeDefaultValues">A boolean value indicating whether default values should be initialized or not.</param>
		public UserConfiguration(bool initializeDefaultValues) : this(initializeDefaultValues, null)
		{
		}
		/// <summary>Initializes a new instance of the object.</summary>
		/// <param name="initializeDefaultValues">A boolean value indicating whether default values should be initialized or not.</param>
		/// <param name="dataRowState">The data row state.</param>
		public UserConfiguration(bool initializeDefaultValues, Zendenia.Data.DataRowState? dataRowState) : base(dataRowState)
		{
			// Defaults come from the manager and only on request, after the base constructor has
			// received dataRowState. The one-argument constructor forwards a null state.
			if (initializeDefaultValues)
				SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.InitializeDefaultValues(this);
		}

		/// <summary>Determines whether any field of the instance is dirty.</summary>
		protected override bool IsDirty { get { return SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.IsDirty(this); } }

		/// <summary>Gets an instance of the ServerConnectionCollection related to this instance.</summary>
		public ServerConnectionCollection ServerConnections { get; set; }

		/// <summary>Loads the instance with the specified value in the specified column.</summary>
		/// <param name="fieldId">The column to search within.</param>
		/// <param name="value">The value to match within the column.</param>
		/// <param name="cascade">A boolean value indicating whether related instances should be loaded or not.</param>
		public void LoadInstanceField(Zendenia.LogManager.Data.Fields.UserConfigurationField fieldId, object value, bool cascade)
		{
			// Always passes false for the manager's last two parameters. The overloads differ only
			// in naming the column by enum or by string.
			SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.LoadInstanceField(this, fieldId, value, cascade, false, false);
		}
		/// <summary>Loads the instance with the specified value in the specified column.</summary>
		/// <param name="fieldName">The name of the column to search within.</param>
		/// <param name="value">The value to match within the column.</param>
		/// <param name="cascade">A boolean value indicating whether related instances should be loaded or not.</param>
		public void LoadInstanceField(string fieldName, object value, bool cascade)
		{
			// Uses the same call as the enum overload, with the column given by name.
			SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.LoadInstanceField(this, fieldName, value, cascade, false, false);
		}

		/// <summary>Copies the instance.</summary>		
		/// <returns>A <see cref="UserConfiguration"></see> containing copied values.</returns>
		public UserConfiguration Copy()
		{
			// The manager builds the copy, so whether ServerConnections is copied as well is
			// decided there.
			return SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.Copy(this);
		}
		/// <summary>Copies the instance using the specified copy settings.</summary>
		/// <param name="settings">A <see cref="Zendenia.Data.CopySettings"></see> containing the copy settings.</param>
		/// <returns>A <see cref="UserConfiguration"></see> containing copied values.</returns>
		public UserConfiguration Copy(Zendenia.Data.CopySettings settings)
		{
			return SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.Copy(this, settings);
		}
		/// <summary>Imports the values of the specified item to current instance.</summary>
		/// <param name="item">Specifies the source item containing data to import.</param>		
		public void Import(Zendenia.LogManager.Data.IUserConfiguration item)
		{
			// Values flow from item into this existing row, the reverse of Copy.
			SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.Import(this, item);
		}
		/// <summary>Imports the values of the specified item to current instance using the specified copy settings.</summary>
		/// <param name="item">Specifies the source item containing data to import.</param>
		/// <param name="settings">A <see cref="Zendenia.Data.CopySettings"></see> containing the copy settings.</param>
		public void Import(Zendenia.LogManager.Data.IUserConfiguration item, Zendenia.Data.CopySettings settings)
		{
			SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.Import(this, item, settings);
		}
		/// <summary>Validates the instance for erroneous data and returns a result.</summary>
		/// <returns>A collection of broken rules. If the collection is empty, the validation succeeds.</returns>
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			// Returns the manager's broken rules for this row only, as the manager defines them.
			return SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.Validate(this);
		}
		/// <summary>Validates the instance for erroneous data and returns a result.</summary>
		/// <param name="settings">A <see cref="Zendenia.Data.ValidationSettings"></see> containing the validation settings.</param>
		/// <returns>A collection of broken rules. If the collection is empty, the validation succeeds.</returns>
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			return SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.Validate(this, settings);
		}

		/// <summary>
		/// The explicit interface members below read and write the same fields as the public
		/// properties.
		/// </summary>
		string Zendenia.LogManager.Data.IUserConfiguration.Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		bool Zendenia.LogManager.Data.IUserConfiguration.ShowNewsAtStartup
		{
			get { return _ShowNewsAtStartup; }
			set { _ShowNewsAtStartup = value; }
		}
		Zendenia.LogManager.Data.PageType Zendenia.LogManager.Data.IUserConfiguration.StartPageId
		{
			get { return _StartPageId; }
			set { _StartPageId = value; }
		}
		int? Zendenia.LogManager.Data.IUserConfiguration.UserConfigurationId
		{
			get { return _UserConfigurationId; }
			set { _UserConfigurationId = value; }
		}
		/// <summary>
		/// Exposes the concrete ServerConnectionCollection as the interface's sequence of
		/// IServerConnection.
		/// </summary>
		IEnumerable<Zendenia.LogManager.Data.IServerConnection> Zendenia.LogManager.Data.IUserConfiguration.ServerConnections
		{
			// Returns the stored collection itself, which is null if it was never set.
			get { return this.ServerConnections; }
			// The as cast keeps only a ServerConnectionCollection. Any other sequence, for example
			// a List<ServerConnection>, is stored as null, and the previous collection is dropped.
			set { this.ServerConnections = value as ServerConnectionCollection; }
		}

#endregion
	}
}
