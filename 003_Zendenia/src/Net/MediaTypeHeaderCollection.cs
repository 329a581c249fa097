namespace Zendenia.Net
{
    /// <summary>
    /// Represents a collection of MIME type header values.
    /// </summary>
    public class MediaTypeHeaderCollection : System.Collections.ObjectModel.Collection<MediaTypeHeader>
    {
        /// <summary>
        /// Adds an object to the end of the collection.
        /// </summary>
        /// <param name="mediaType">The MIME type.</param>
        public void Add(Zendenia.Net.Mime.MediaType mediaType)
        {
            // A null quality means no q parameter.
            Add(mediaType, null);
        }
        /// <summary>
        /// Adds an object to the end of the collection.
        /// </summary>
        /// <param name="mediaType">The MIME type.</param>
        /// <param name="quality">The quality factor that indicates the relative degree of preference.</param>
        public void Add(Zendenia.Net.Mime.MediaType mediaType, double? quality)
        {
            var value = new MediaTypeHeader { MediaType = mediaType, Quality = quality };
            Add(value);
        }
        /// <summary>
        /// Returns a deep copy of the current object.
        /// </summary>
        public MediaTypeHeaderCollection Copy()
        {
            var obj = new MediaTypeHeaderCollection();
            // Each header is copied, so changes to the copy's items do not affect this collection.
            // The order of the items is kept.
            foreach (var item in this)
            {
                var value = item.Copy();
                obj.Add(value);
            }
            return obj;
        }
        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        public bool IsEqual(MediaTypeHeaderCollection obj)
        {
            return IsEqual(this, obj);
        }
        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="item1">The objects to compare.</param>
        /// <param name="item2">The objects to compare with.</param>
        public static bool IsEqual(MediaTypeHeaderCollection item1, MediaTypeHeaderCollection item2)
        {
            // ReferenceEquals is used so the null checks cannot be affected by operator overloads.
            if (ReferenceEquals(item1, null))
            {
                if (ReferenceEquals(item2, null))
                    return true;
                return false;
            }
            if (ReferenceEquals(item2, null))
                return false;

            // A difference in count fails at once. Comparing the items next relies on both
            // collections having the same length.
            if (item1.Count != item2.Count)
                return false;

            // The comparison depends on order. The same headers in a different order are not
            // equal.
            for (int i = 0; i < item1.Count; i++)
            {
                if (!item1[i].IsEqual(item2[i]))
                    return false;
            }
            return true;
        }
    }
}
