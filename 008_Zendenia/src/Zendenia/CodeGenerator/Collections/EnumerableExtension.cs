/*
 * Extension methods that turn loosely typed or typed sequences into arrays, joined strings,
 * dictionaries and hash sets. A null source gives back null from every method that builds a
 * collection, while the JoinToString overloads give an empty string instead. The key-based methods
 * check the key selector before the source, so a null selector throws even when the source is
 * null. In all of them, an item whose selected key is null is skipped rather than stored. The
 * two-argument JoinToString overloads pass removeEmptyEntries as false to the three-argument ones.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Zendenia.CodeGenerator.Collections
{
    public static class EnumerableExtension
    {
        #region Declarations

        #endregion

        #region Public Methods

        /// <summary>
        /// An item that is already a T is cast directly; any other item goes through Enum.ToObject,
        /// which takes integral values, so boxed ints 1 and 2 become the T values with those
        /// underlying numbers, named or not. Enum.ToObject throws if T is not an enum or an item is
        /// not an integral or enum value.
        /// </summary>
        public static T[] CastToEnumArray<T>(this System.Collections.IEnumerable items)
        {
            if (items == null)
                return null;
            List<T> iList = new List<T>();
            foreach (object item in items)
            {
                if (item is T)
                    iList.Add((T)item);
                else
                    iList.Add((T)Enum.ToObject(typeof(T), item));
            }
            return iList.ToArray();
        }

        /// <summary>
        /// Any reads at most one element, so a lazy sequence is started but not fully enumerated.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            if (items == null)
                return true;
            if (!System.Linq.Enumerable.Any(items))
                return true;
            return false;
        }

        public static string JoinToString(this System.Collections.IEnumerable items, string separator)
        {
            return JoinToString(items, separator, false);
        }

        public static string JoinToString(this System.Collections.IEnumerable items, char separator)
        {
            return JoinToString(items, separator, false);
        }

        /// <summary>
        /// A null item counts as an empty string. With removeEmptyEntries, empty and
        /// whitespace-only values are dropped with no separator. iFirst stays true until something
        /// is appended, so separators fall only between kept values: ["a", null, "b"] joined with
        /// ", " gives "a, , b", or "a, b" when empties are removed. A null separator joins the
        /// values with nothing between them.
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
                    if ((removeEmptyEntries) && (string.IsNullOrWhiteSpace(iValue)))
                        continue;

                    if ((!iFirst) && (separator != null))
                        iBuilder.Append(separator);
                    iBuilder.Append(iValue);
                    iFirst = false;
                }
            }
            return iBuilder.ToString();
        }

        /// <summary>
        /// Works the same as the string-separator overload; a char cannot be null, so the separator
        /// is always written between kept values.
        /// </summary>
        public static string JoinToString(this System.Collections.IEnumerable items, char separator, bool removeEmptyEntries)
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
                    if ((removeEmptyEntries) && (string.IsNullOrWhiteSpace(iValue)))
                        continue;

                    if (!iFirst)
                        iBuilder.Append(separator);
                    iBuilder.Append(iValue);
                    iFirst = false;
                }
            }
            return iBuilder.ToString();
        }

        /// <summary>
        /// With removeDuplicates false, a repeated key makes Dictionary.Add throw
        /// ArgumentException. With it true, the first item for each key is kept and later ones are
        /// ignored. Null keys are skipped because Dictionary does not accept them.
        /// </summary>
        public static Dictionary<TKey, TItem> ToDictionary<TKey, TItem>(this IEnumerable<TItem> items, Func<TItem, TKey> getKeyHandler, bool removeDuplicates)
        {
            Dictionary<TKey, TItem> iResult;
            TKey iKey;

            if (getKeyHandler == null)
                throw new ArgumentNullException("getKeyHandler");
            if (items == null)
                return null;
            iResult = new Dictionary<TKey, TItem>();
            foreach (TItem iItem in items)
            {
                iKey = getKeyHandler(iItem);
                if (iKey != null)
                {
                    if ((!removeDuplicates) || (!iResult.ContainsKey(iKey)))
                        iResult.Add(iKey, iItem);
                }
            }
            return iResult;
        }

        /// <summary>
        /// Groups items by key, keeping source order inside each group. TryGetValue finds an
        /// existing group, and a new Collection is created and stored only the first time a key is
        /// seen. Items with a null key are left out of every group.
        /// </summary>
        public static Dictionary<TKey, System.Collections.ObjectModel.Collection<TItem>> ToDictionaryCollection<TKey, TItem>(this IEnumerable<TItem> items, Func<TItem, TKey> getKeyHandler)
        {
            Dictionary<TKey, System.Collections.ObjectModel.Collection<TItem>> iResult;
            System.Collections.ObjectModel.Collection<TItem> iCollection;
            TKey iKey;

            if (getKeyHandler == null)
                throw new ArgumentNullException("getKeyHandler");
            if (items == null)
                return null;
            iResult = new Dictionary<TKey, System.Collections.ObjectModel.Collection<TItem>>();
            foreach (TItem iItem in items)
            {
                iKey = getKeyHandler(iItem);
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
        /// Parsing ignores case and accepts member names or numeric strings. Unlike ToInt32Array, a
        /// null or unrecognised string is not skipped: Enum.Parse throws and the whole call fails.
        /// </summary>
        public static T[] ToEnumArray<T>(this IEnumerable<string> items)
        {
            if (items == null)
                return null;
            List<T> iList = new List<T>();
            foreach (string item in items)
            {
                T iItem = (T)Enum.Parse(typeof(T), item, true);
                iList.Add(iItem);
            }
            return iList.ToArray();
        }

        /// <summary>
        /// Stores only the selected keys, not the items, each distinct key once; items whose key is
        /// null are skipped.
        /// </summary>
        public static HashSet<TKey> ToHashSet<TKey, TItem>(this IEnumerable<TItem> items, Func<TItem, TKey> getKeyHandler, bool removeDuplicates)
        {
            HashSet<TKey> iResult;
            TKey iKey;

            if (getKeyHandler == null)
                throw new ArgumentNullException("getKeyHandler");
            if (items == null)
                return null;
            iResult = new HashSet<TKey>();
            foreach (TItem iItem in items)
            {
                iKey = getKeyHandler(iItem);
                if (iKey != null)
                {
                    if ((!removeDuplicates) || (!iResult.Contains(iKey)))
                        iResult.Add(iKey);
                }
            }
            return iResult;
        }

        /// <summary>
        /// Strings that do not parse are dropped silently, so the result can be shorter than the
        /// input. This covers null, non-numeric text and out-of-range values such as "3000000000".
        /// TryParse here follows the current culture.
        /// </summary>
        public static int[] ToInt32Array(this IEnumerable<string> items)
        {
            if (items == null)
                return null;
            List<int> iList = new List<int>();
            int iValueInt32;
            foreach (string item in items)
            {
                if (Int32.TryParse(item, out iValueInt32))
                    iList.Add(iValueInt32);
            }
            return iList.ToArray();
        }

        /// <summary>
        /// Same as ToInt32Array but for 64-bit values; unparsable or out-of-range strings are left
        /// out.
        /// </summary>
        public static long[] ToInt64Array(this IEnumerable<string> items)
        {
            if (items == null)
                return null;
            List<long> iList = new List<long>();
            long iValueInt64;
            foreach (string item in items)
            {
                if (Int64.TryParse(item, out iValueInt64))
                    iList.Add(iValueInt64);
            }
            return iList.ToArray();
        }

        /// <summary>
        /// Uses the invariant culture so the text is the same whatever the thread culture is, e.g.
        /// -5 always gives "-5".
        /// </summary>
        public static string[] ToStringArray(this IEnumerable<int> items)
        {
            if (items == null)
                return null;
            List<string> iList = new List<string>();
            foreach (int item in items)
                iList.Add(item.ToString(CultureInfo.InvariantCulture));
            return iList.ToArray();
        }

        /// <summary>
        /// Same as the int overload, formatting each long with the invariant culture.
        /// </summary>
        public static string[] ToStringArray(this IEnumerable<long> items)
        {
            if (items == null)
                return null;
            List<string> iList = new List<string>();
            foreach (long item in items)
                iList.Add(item.ToString(CultureInfo.InvariantCulture));
            return iList.ToArray();
        }

        #endregion
    }
}
