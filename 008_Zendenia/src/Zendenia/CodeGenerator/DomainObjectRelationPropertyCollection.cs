/*
 * Keeps an ordered, unkeyed list of relation properties and passes its owning DomainObject to each
 * one. The owner is set on items when they are added or replaced, and on all held items when
 * SetDomainObject is called later. ClearCache forwards to each property.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zendenia.CodeGenerator
{
    public class DomainObjectRelationPropertyCollection : Collection<DomainObjectProperty>
    {
        #region Fields

        private DomainObject _DomainObject;

        #endregion

        #region Methods

        public void ClearCache()
        {
            foreach (DomainObjectProperty lItem in this)
                lItem.ClearCache();
        }
        /// <summary>
        /// Nothing is merged and nothing is keyed, so importing the same property twice adds it
        /// twice. A null sequence is ignored.
        /// </summary>
        public void Import(IEnumerable<DomainObjectProperty> items)
        {
            if (items == null) return;
            foreach (DomainObjectProperty lItem in items)
                this.Add(lItem);
        }
        protected override void InsertItem(int index, DomainObjectProperty item)
        {
            // The owner is stamped only when one is attached, and a null item is stored without
            // it.
            if (item != null && this.DomainObject != null)
                item.DomainObject = this.DomainObject;
            base.InsertItem(index, item);
        }
        protected override void SetItem(int index, DomainObjectProperty item)
        {
            if (item != null && this.DomainObject != null)
                item.DomainObject = this.DomainObject;
            base.SetItem(index, item);
        }

        #endregion

        #region Properties

        private DomainObject DomainObject
        {
            get
            {
                return _DomainObject;
            }
            set
            {
                _DomainObject = value;
                // The loop reassigns items that were added before the owner was known, so the
                // order in which the owner is set and items are added doesn't matter.
                foreach (DomainObjectProperty lItem in this)
                    lItem.DomainObject = value;
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// The only way to set the owner from outside, since the DomainObject property is private.
        /// </summary>
        internal void SetDomainObject(DomainObject item)
        {
            this.DomainObject = item;
        }

        #endregion
    }
}
