/*
 * Acts as a singleton factory and collection helper for the three entity types. The public methods
 * return concrete types, and the explicit IResourceManager members forward to them so interface
 * callers get the same objects typed as interfaces. The Add, Remove and Clear helpers act only
 * when both the item and the collection are of the concrete types. In every other case they
 * silently do nothing.
 */
using System;
using System.Collections.Generic;
using Zendenia.Collections;
using Zendenia.Data;
using Zendenia.IO;
using Zendenia.LogManager.Net.Services.V1.ConfigModel;
using Zendenia.LogManager.Data.ConfigModel;

namespace Zendenia.LogManager.Net.Services.V1.ConfigModel
{
	public class ResourceManager : IResourceManager
	{
		#region Static

		/// <summary>
		/// Lazy defers construction until Current is first read. Its default mode is thread-safe,
		/// so only one instance is ever created.
		/// </summary>
		private static readonly Lazy<ResourceManager> _Current = new Lazy<ResourceManager>(() => new ResourceManager());
		public static ResourceManager Current
		{
			get { return _Current.Value; }
		}

		#endregion

		#region Public Methods

		public ServerConnection CreateServerConnection(DataRowState? dataRowState)
		{
			// Passing false means the entity constructor skips InitializeDefaultValues. Rows made
			// here start with bare fields and only the given row state.
			return new ServerConnection(false, dataRowState);
		}
		public UserConfiguration CreateUserConfiguration(DataRowState? dataRowState)
		{
			return new UserConfiguration(false, dataRowState);
		}
		public LogContext CreateLogContext(DataRowState? dataRowState)
		{
			return new LogContext(false, dataRowState);
		}

		public ServerConnectionCollection CreateServerConnectionCollection()
		{
			return new ServerConnectionCollection();
		}
		public UserConfigurationCollection CreateUserConfigurationCollection()
		{
			return new UserConfigurationCollection();
		}
		public LogContextCollection CreateLogContextCollection()
		{
			return new LogContextCollection();
		}

		public void Add(IEnumerable<Data.IServerConnection> items, Data.IServerConnection item)
		{
			// A null item, or one from another IServerConnection implementation, fails the type
			// test and returns without effect.
			if (!(item is ServerConnection arg)) return;
			// The collection must implement ICollection of the concrete type. A plain sequence is
			// left unchanged, and nothing is reported.
			if (items is ICollection<ServerConnection> items2)
				items2.Add(arg);
		}
		public void Add(IEnumerable<Data.IUserConfiguration> items, Data.IUserConfiguration item)
		{
			if (!(item is UserConfiguration arg)) return;
			if (items is ICollection<UserConfiguration> items2)
				items2.Add(arg);
		}
		public void Add(IEnumerable<Data.ILogContext> items, Data.ILogContext item)
		{
			if (!(item is LogContext arg)) return;
			if (items is ICollection<LogContext> items2)
				items2.Add(arg);
		}

		/// <summary>
		/// Empties the collection only when it passes the same concrete-type test. Otherwise the
		/// call has no effect.
		/// </summary>
		public void Clear(IEnumerable<Data.IServerConnection> items)
		{
			if (items is ICollection<ServerConnection> items2)
				items2.Clear();
		}
		public void Clear(IEnumerable<Data.IUserConfiguration> items)
		{
			if (items is ICollection<UserConfiguration> items2)
				items2.Clear();
		}
		public void Clear(IEnumerable<Data.ILogContext> items)
		{
			if (items is ICollection<LogContext> items2)
				items2.Clear();
		}

		public void Remove(IEnumerable<Data.IServerConnection> items, Data.IServerConnection item)
		{
			if (!(item is ServerConnection arg)) return;
			// The boolean from Remove is discarded, so removing an item that is not present is
			// silent.
			if (items is ICollection<ServerConnection> items2)
				items2.Remove(arg);
		}
		public void Remove(IEnumerable<Data.IUserConfiguration> items, Data.IUserConfiguration item)
		{
			if (!(item is UserConfiguration arg)) return;
			if (items is ICollection<UserConfiguration> items2)
				items2.Remove(arg);
		}
		public void Remove(IEnumerable<Data.ILogContext> items, Data.ILogContext item)
		{
			if (!(item is LogContext arg)) return;
			if (items is ICollection<LogContext> items2)
				items2.Remove(arg);
		}

		#endregion

		#region IResourceManager

		/// <summary>
		/// Explicit interface members forward to the public factories, so both paths produce
		/// identical rows.
		/// </summary>
		Data.IServerConnection IResourceManager.CreateServerConnection(DataRowState? dataRowState)
		{
			return CreateServerConnection(dataRowState);
		}
		Data.IUserConfiguration IResourceManager.CreateUserConfiguration(DataRowState? dataRowState)
		{
			return CreateUserConfiguration(dataRowState);
		}
		Data.ILogContext IResourceManager.CreateLogContext(DataRowState? dataRowState)
		{
			return CreateLogContext(dataRowState);
		}

		/// <summary>
		/// Returns the concrete collection typed as a sequence. Callers needing Add must go through
		/// this class's helpers.
		/// </summary>
		IEnumerable<Data.IServerConnection> IResourceManager.CreateServerConnectionCollection()
		{
			return CreateServerConnectionCollection();
		}
		IEnumerable<Data.IUserConfiguration> IResourceManager.CreateUserConfigurationCollection()
		{
			return CreateUserConfigurationCollection();
		}
		IEnumerable<Data.ILogContext> IResourceManager.CreateLogContextCollection()
		{
			return CreateLogContextCollection();
		}

		#endregion
	}
}
