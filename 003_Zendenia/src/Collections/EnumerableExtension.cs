/*
 * Extension helpers that turn sequences into text, dictionaries, groups or key sets. Each
 * conversion walks the sequence once, in order. A null sequence gives an empty string from the
 * join methods and null from the dictionary and set builders. The shorter overloads only fill in
 * defaults and then call the fullest overload of the same name: keep null keys out, and use the
 * key type's default comparer.
 */
using System;
using System.Collections.Generic;

namespace Zendenia.Collections
{
    public static class EnumerableExtension
    {
        #region Declarations

        #endregion

        #region Public Methods

        /// <summary>
        /// True when the sequence holds at least one item; a null sequence holds none.
        /// </summary>
        public static bool Any(System.Collections.IEnumerable items)
        {
            if (items == null)
                return false;
            // Only the first step is taken, so nothing after the first item is read.
            var enumerator = items.GetEnumerator();
            return enumerator.MoveNext();
        }

        /// <summary>
        /// Keeps every item, including null and blank ones.
        /// </summary>
        public static string JoinToString(this System.Collections.IEnumerable items, string separator)
        {
            return JoinToString(items, separator, false);
        }

        /// <summary>
        /// Items are turned to text by ToString, and a null item becomes an empty entry. Example
        /// with separator ",": for {"a", null, " ", "b"} the result is "a,, ,b", but with
        /// removeEmptyEntries it is "a,b".
        /// </summary>
        public static string JoinToString(this System.Collections.IEnumerable items, string separator, bool removeEmptyEntries)
        {
            System.Text.StringBuilder iBuilder;
            bool iFirst = true;
            string iValue;

            iBuilder = new System.Text.StringBuilder();
            if (items != null)
            {
                foreach (object iItem in items)
                {
                    if (iItem != null)
                        iValue = iItem.ToString();
                    else
                        iValue = string.Empty;
                    // IsNullOrWhiteSpace drops whitespace-only texts as well as empty ones.
                    if ((removeEmptyEntries) && (string.IsNullOrWhiteSpace(iValue)))
                        continue;

                    // The separator goes before every kept entry except the first. Entries skipped
                    // above never set iFirst, so no separator is left at the start. A null
                    // separator joins the entries with nothing between them.
                    if ((!iFirst) && (separator != null))
                        iBuilder.Append(separator);
                    iBuilder.Append(iValue);
                    iFirst = false;
                }
            }
            return iBuilder.ToString();
        }

        /// <summary>
        /// Joins the texts that getText gives for the items.
        /// </summary>
        public static string JoinToString<T>(this IEnumerable<T> items, string separator, bool removeEmptyEntries, Func<T, string> getText)
        {
            // The cast selects the non-generic overload, so a null sequence gives an empty string
            // as well.
            if (items == null)
                return JoinToString((System.Collections.IEnumerable)null, separator, removeEmptyEntries);
            // Select maps each item through getText. The mapped texts then follow the same null
            // and blank rules as the non-generic join.
            return JoinToString(System.Linq.Enumerable.Select(items, getText), separator, removeEmptyEntries);
        }

        /// <summary>
        /// Items whose key is null are left out.
        /// </summary>
        public static Dictionary<TKey, TItem> ToDictionary<TKey, TItem>(this IEnumerable<TItem> items, Func<TItem, TKey> getKeyHandler, bool removeDuplicates)
        {
            return ToDictionary(items, getKeyHandler, removeDuplicates, true, null);
        }

        public static Dictionary<TKey, TItem> ToDictionary<TKey, TItem>(this IEnumerable<TItem> items, Func<TItem, TKey> getKeyHandler, bool removeDuplicates, bool removeNullKeys)
        {
            return ToDictionary(items, getKeyHandler, removeDuplicates, removeNullKeys, null);
        }

        /// <summary>
        /// With removeDuplicates the first item of a key wins, otherwise a second one throws; with
        /// removeNullKeys items whose key is null are left out, otherwise they throw.
        /// </summary>
        public static Dictionary<TKey, TItem> ToDictionary<TKey, TItem>(this IEnumerable<TItem> items, Func<TItem, TKey> getKeyHandler, bool removeDuplicates, bool removeNullKeys, IEqualityComparer<TKey> comparer)
        {
            Dictionary<TKey, TItem> iResult;
            TKey iKey;

            // The handler is checked before the sequence, so a null handler throws even when items
            // is null.
            if (getKeyHandler == null)
                throw new ArgumentNullException("getKeyHandler");
            if (items == null)
                return null;
            // A null comparer gives the key type's default equality.
            iResult = new Dictionary<TKey, TItem>(comparer);
            foreach (TItem iItem in items)
            {
                iKey = getKeyHandler(iItem);
                if ((iKey != null) || (!removeNullKeys))
                {
                    // Example with removeDuplicates and keys A, B, A: the result maps A to the
                    // first item and B to the second, and the third item is dropped.
                    if ((!removeDuplicates) || (!iResult.ContainsKey(iKey)))
                        iResult.Add(iKey, iItem);
                }
            }
            return iResult;
        }

        /// <summary>
        /// Uses the key type's default comparer.
        /// </summary>
        public static Dictionary<TKey, System.Collections.ObjectModel.Collection<TItem>> ToDictionaryCollection<TKey, TItem>(this IEnumerable<TItem> items, Func<TItem, TKey> getKeyHandler)
        {
            return ToDictionaryCollection(items, getKeyHandler, null);
        }

        public static Dictionary<TKey, System.Collections.ObjectModel.Collection<TItem>> ToDictionaryCollection<TKey, TItem>(this IEnumerable<TItem> items, Func<TItem, TKey> getKeyHandler, IEqualityComparer<TKey> comparer)
        {
            Dictionary<TKey, System.Collections.ObjectModel.Collection<TItem>> iResult;
            System.Collections.ObjectModel.Collection<TItem> iCollection;
            TKey iKey;

            if (getKeyHandler == null)
                throw new ArgumentNullException("getKeyHandler");
            if (items == null)
                return null;
            // Keys are added in the order they first appear, and each collection holds its items
            // in sequence order. Example: keys X, Y, X give X → [item1, item3] and Y → [item2].
            iResult = new Dictionary<TKey, System.Collections.ObjectModel.Collection<TItem>>(comparer);
            foreach (TItem iItem in items)
            {
                iKey = getKeyHandler(iItem);
                // Items whose key is null are never grouped.
                if (iKey != null)
                {
                    if (!iResult.TryGetValue(iKey, out iCollection))
                    {
                        iCollection = new System.Collections.ObjectModel.Collection<TItem>();
                        iResult.Add(iKey, iCollection);
                    }
                    iCollection.Add(iItem);
                }
            }
            return iResult;
        }

        /// <summary>
        /// Collects the keys themselves, not the items.
        /// </summary>
        public static HashSet<TKey> ToHashSet<TKey, TItem>(this IEnumerable<TItem> items, Func<TItem, TKey> getKeyHandler, bool removeDuplicates)
        {
            return ToHashSet(items, getKeyHandler, removeDuplicates, null);
        }

        public static HashSet<TKey> ToHashSet<TKey, TItem>(this IEnumerable<TItem> items, Func<TItem, TKey> getKeyHandler, bool removeDuplicates, IEqualityComparer<TKey> comparer)
        {
            HashSet<TKey> iResult;
            TKey iKey;

            if (getKeyHandler == null)
                throw new ArgumentNullException("getKeyHandler");
            if (items == null)
                return null;
            iResult = new HashSet<TKey>(comparer);
            foreach (TItem iItem in items)
            {
                iKey = getKeyHandler(iItem);
                // Null keys are always left out of the set.
                if (iKey != null)
                {
                    if ((!removeDuplicates) || (!iResult.Contains(iKey)))
                        iResult.Add(iKey);
                }
            }
            return iResult;
        }

        #endregion
    }
}
