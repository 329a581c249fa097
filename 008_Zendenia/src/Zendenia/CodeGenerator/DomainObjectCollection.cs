/*
 * Holds domain objects keyed by their FullName, ignoring case. It hands the owning DomainModel to
 * each item, both when the item is added and when the model is attached later. It also keeps a
 * lazily built set of every value name across all objects. Import merges an incoming object into
 * an existing one that has the same key, and adds it otherwise. ClearCache drops the collection's
 * cached value-name set along with each item's own cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace Zendenia.CodeGenerator
{
    public class DomainObjectCollection : KeyedCollection<string, DomainObject>
    {
        #region Fields

        private HashSet<string> _ValueKeys;
        private DomainModel _DomainModel;

        #endregion

        #region Methods

        public void ClearCache()
        {
            // Each object clears its own cache before the value-name set is dropped, so nothing
            // cached survives the call.
            foreach (DomainObject lItem in this)
                lItem.ClearCache();
            // Goes through the private setter so that the next ValueKeys read rebuilds the set
            // from the current items.
            this.ValueKeys = null;
        }
        public DomainObject FindByName(string name)
        {
            return this.FindByName(name, null);
        }
        /// <summary>
        /// Returns null when nothing matches, where the indexer would throw.
        /// </summary>
        public DomainObject FindByName(string name, string @namespace)
        {
            // The caller's name becomes a full name through DomainObject.GetFullName and is then
            // looked up as a key. The one-argument overload passes a null namespace.
            name = DomainObject.GetFullName(@namespace, name);
            if (this.Contains(name))
                return this[name];
            else
                return null;
        }
        protected override string GetKeyForItem(DomainObject item)
        {
            // KeyedCollection asks for the key on insert, so adding a null item ends here with
            // ArgumentNullException.
            if (item == null)
                throw new ArgumentNullException("item");
            return item.FullName;
        }
        public void Import(IEnumerable<DomainObject> items)
        {
            if (items == null) return;
            foreach (DomainObject lItem in items)
            {
                // Looked up by FullName, the key, so an item merges into the existing one of the
                // same full name.
                if (this.Contains(lItem.FullName))
                    this[lItem.FullName].Import(lItem);
                else
                    this.Add(lItem);
            }
        }
        protected override void InsertItem(int index, DomainObject item)
        {
            // When no model is attached yet, the item is left alone and gets its model later
            // through the DomainModel setter's loop.
            if (item != null && this.DomainModel != null)
                item.DomainModel = this.DomainModel;
            base.InsertItem(index, item);
        }
        protected override void SetItem(int index, DomainObject item)
        {
            if (item != null && this.DomainModel != null)
                item.DomainModel = this.DomainModel;
            base.SetItem(index, item);
        }

        #endregion

        #region Properties

        public HashSet<string> ValueKeys
        {
            get
            {
                if (_ValueKeys == null)
                {
                    // Names are compared with InvariantCultureIgnoreCase, so "Status" on one
                    // object and "status" on another count as a single entry.
                    _ValueKeys = new HashSet<string>(System.StringComparer.InvariantCultureIgnoreCase);
                    foreach (DomainObject lLoopItem in this)
                    {
                        var lValueKeys = lLoopItem.Values.Select(o => o.Name);
                        foreach (string lValueKey in lValueKeys)
                        {
                            if (!_ValueKeys.Contains(lValueKey))
                                _ValueKeys.Add(lValueKey);
                        }
                    }
                }
                return _ValueKeys;
            }
            private set
            {
                _ValueKeys = value;
            }
        }
        /// <summary>
        /// Setting this pushes the model onto every item already held, and InsertItem and SetItem
        /// cover items added afterwards.
        /// </summary>
        private DomainModel DomainModel
        {
            get
            {
                return _DomainModel;
            }
            set
            {
                _DomainModel = value;
                foreach (DomainObject lItem in this)
                    lItem.DomainModel = value;
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// The only way to attach a model from outside the class, since the DomainModel setter is
        /// private.
        /// </summary>
        internal void SetDomainModel(DomainModel item)
        {
            this.DomainModel = item;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Keys are compared with OrdinalIgnoreCase, so "A.Order" and "a.order" collide, and adding
        /// a duplicate directly throws.
        /// </summary>
        public DomainObjectCollection()
            : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        #endregion

    }
}
