/*
 * Declares a factory for server connection, user configuration and log context objects and the
 * collection operations that go with them. Single objects take a nullable DataRowState and
 * collections come back typed as IEnumerable, so adding, clearing and removing are done by passing
 * a collection back to this manager.
 */
namespace Zendenia.LogManager.Data.ConfigModel
{
    using Zendenia.Data;
    using System.Collections.Generic;
  
    public interface IResourceManager
    {
        /// <summary>
        /// The row state is nullable, so callers may pass null instead of a state.
        /// </summary>
        IServerConnection CreateServerConnection(DataRowState? dataRowState);
        IUserConfiguration CreateUserConfiguration(DataRowState? dataRowState);
        ILogContext CreateLogContext(DataRowState? dataRowState);
  
        IEnumerable<IServerConnection> CreateServerConnectionCollection();
        IEnumerable<IUserConfiguration> CreateUserConfigurationCollection();
        IEnumerable<ILogContext> CreateLogContextCollection();

        /// <summary>
        /// IEnumerable has no add, clear or remove members, which is why these operations take the
        /// collection as an argument.
        /// </summary>
        void Add(IEnumerable<IServerConnection> items, IServerConnection item);
        void Add(IEnumerable<IUserConfiguration> items, IUserConfiguration item);
        void Add(IEnumerable<ILogContext> items, ILogContext item);

        void Clear(IEnumerable<IServerConnection> items);
        void Clear(IEnumerable<IUserConfiguration> items);
        void Clear(IEnumerable<ILogContext> items);

        void Remove(IEnumerable<IServerConnection> items, IServerConnection item);
        void Remove(IEnumerable<IUserConfiguration> items, IUserConfiguration item);
        void Remove(IEnumerable<ILogContext> items, ILogContext item);
    }
}
