/*
 * Holds domain object indexes keyed by DomainObjectIndex.GetKey, with case ignored. Import merges
 * an index whose key already exists into the one held, and adds it otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zendenia.CodeGenerator
{
    public class DomainObjectIndexCollection : KeyedCollection<string, DomainObjectIndex>
    {
        #region Methods

        protected override string GetKeyForItem(DomainObjectIndex item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            return DomainObjectIndex.GetKey(item);
        }
        public void Import(IEnumerable<DomainObjectIndex> items)
        {
            if (items == null) return;
            foreach (DomainObjectIndex lItem in items)
            {
                // The key comes from the same function GetKeyForItem uses, so a lookup here
                // matches keys that were stored earlier.
                var lKey = DomainObjectIndex.GetKey(lItem);
                if (this.Contains(lKey))
                    this[lKey].Import(lItem);
                else
                    this.Add(lItem);
            }
        }

        #endregion

        #region Constructors

        public DomainObjectIndexCollection()
            : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        #endregion
    }
}
