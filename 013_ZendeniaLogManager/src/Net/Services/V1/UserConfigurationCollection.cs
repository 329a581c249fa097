/*
 * Holds a set of UserConfiguration rows and adds bulk operations over them. SetDataRowState stamps
 * one row state onto every contained row, creating a row context where a row has none. Copy,
 * Import and Validate each hand the whole collection to the UserConfigurationManager of
 * SystemContext.Current.ConfigEntityFacade in one call. That context must be available before they
 * are used.
 */
using System.Collections.Generic;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;

namespace Zendenia.LogManager.Net.Services.V1
{
	/// <summary>Represents a collection of UserConfiguration instances.</summary>
	public sealed class UserConfigurationCollection :
		Zendenia.Data.ServiceDataRowCollection<UserConfiguration>
	{
#region Public Interface

		/// <summary>Sets the data row state for all contained instances.</summary>
		/// <param name="dataRowState">A <see cref="Zendenia.Data.DataRowState"></see> containing the data row state.</param>
		public void SetDataRowState(Zendenia.Data.DataRowState dataRowState)
		{
			// Visits rows in collection order. An empty collection does nothing.
			foreach (var instance in this)
			{
				// A row without a context gets a new one built from the state. A row that has one
				// has its state changed in place, so other holders of that context object see the
				// change. For example, with three rows of which one lacks a context, all three
				// report dataRowState afterwards.
				if (instance.DataRowContext == null)
					instance.DataRowContext = new Zendenia.Data.DataRowContext(dataRowState);
				else
					instance.DataRowContext.DataRowState = dataRowState;
			}
		}

		/// <summary>Copies each instance in the collection.</summary>		
		/// <returns>A <see cref="UserConfigurationCollection"></see> containing copied instances .</returns>
		public UserConfigurationCollection Copy()
		{
			// Returns the collection built by the manager; this collection is not changed.
			return SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.Copy(this);
		}
		/// <summary>Copies each instance in the collection using the specified copy settings.</summary>
		/// <param name="settings">A <see cref="Zendenia.Data.CopySettings"></see> containing the copy settings.</param>
		/// <returns>A <see cref="UserConfigurationCollection"></see> containing copied instances .</returns>
		public UserConfigurationCollection Copy(Zendenia.Data.CopySettings settings)
		{
			return SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.Copy(this, settings);
		}
		/// <summary>Imports the values of the specified items to the instances in current collection.</summary>
		/// <param name="items">Specifies the items containing data to import to the instances in the current collection.</param>
		public void Import(System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.IUserConfiguration> items)
		{
			// The manager receives this collection and the source sequence together and decides
			// how items map onto the rows.
			SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.Import(this, items);
		}
		/// <summary>Imports the values of the specified items to the instances in current collection using the specified copy settings.</summary>
		/// <param name="items">Specifies the items containing data to import to the instances in the current collection.</param>
		/// <param name="settings">A <see cref="Zendenia.Data.CopySettings"></see> containing the copy settings.</param>
		public void Import(System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.IUserConfiguration> items, Zendenia.Data.CopySettings settings)
		{
			SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.Import(this, items, settings);
		}
		/// <summary>Validates each instance in the collection for erroneous data and returns a result.</summary>
		/// <returns>A <see cref="Zendenia.Data.BrokenRuleCollection"></see> containing broken rules.</returns>
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			// Validates all rows in one manager call, which returns one combined set of broken
			// rules.
			return SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.Validate(this);
		}
		/// <summary>Validates each instance in the collection for erroneous data and returns a result.</summary>
		/// <param name="settings">A <see cref="Zendenia.Data.ValidationSettings"></see> containing the validation settings.</param>
		/// <returns>A <see cref="Zendenia.Data.BrokenRuleCollection"></see> containing broken rules.</returns>
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			// Same call with settings that let the manager control which rules are checked.
			return SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.Validate(this, settings);
		}

#endregion
	}
}
