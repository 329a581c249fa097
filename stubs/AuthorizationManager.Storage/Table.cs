// Stand-in for a table of the AuthorizationManager's SQL Server database (005): the stored rows of one entity, kept in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using Zendenia.AuthorizationManager.Net.Services.V1.Model;
using Zendenia.Data;

namespace AuthorizationManager.Storage
{
	/// <summary>
	/// The rows of one entity, kept as copies without their relations, with the entity manager
	/// members the database works through; the rows are the web service's entities.
	/// </summary>
	internal sealed class Table
	{
		public string Resource { get; private set; }
		/// <summary>
		/// The identity field, which is also the field by which the children refer to a row; null
		/// when the entity has no identity (a scope user is keyed by its scope and user).
		/// </summary>
		public string KeyField { get; private set; }
		public Type Interface { get; private set; }
		public List<IDataRowContextProvider> Rows { get; } = new List<IDataRowContextProvider>();
		public long LastId { get; set; }
		/// <summary>
		/// The child lists by their property names.
		/// </summary>
		public List<KeyValuePair<string, Table>> Children { get; } = new List<KeyValuePair<string, Table>>();
		public Func<IDataRowContextProvider, string> GetKey { get; private set; }
		public Func<IDataRowContextProvider, CopySettings, IDataRowContextProvider> Copy { get; private set; }
		public Action<IDataRowContextProvider, IDataRowContextProvider, CopySettings> Import { get; private set; }
		/// <summary>
		/// Sets a field or a relation of a row by its name.
		/// </summary>
		public Action<IDataRowContextProvider, string, object> SetValue { get; private set; }
		public Func<IList> NewList { get; private set; }

		/// <summary>
		/// Reads a field or a relation of a row through the entity interface, whatever the row's class.
		/// </summary>
		public object GetValue(object row, string name)
		{
			var property = this.Interface.GetProperty(name);
			if (property == null)
				throw new NotSupportedException(this.Resource + " has no field " + name + ".");
			return property.GetValue(row);
		}

		public static Table Create<TInterface, TField>(string resource, string keyField, Zendenia.AuthorizationManager.Data.EntityManagerBase<TInterface, TInterface, IEnumerable<TInterface>, TField> manager)
			where TInterface : class, IDataRowContextProvider
			where TField : struct
		{
			return new Table
			{
				Resource = resource,
				KeyField = keyField,
				Interface = typeof(TInterface),
				GetKey = o => manager.GetKey((TInterface)o),
				Copy = (o, settings) => manager.Copy((TInterface)o, settings),
				Import = (destination, source, settings) => manager.Import((TInterface)destination, (TInterface)source, settings),
				SetValue = (o, name, value) => manager.LoadInstanceField((TInterface)o, name, value, false, false, false),
				NewList = () => (IList)ResourceManager.Current.CreateItems(resource)
			};
		}
	}
}
