namespace Zendenia.Net
{
    /// <summary>
    /// Represents a MIME type header value.
    /// </summary>
    public class MediaTypeHeader
    {
        /// <summary>
        /// Gets or sets the MIME type.
        /// </summary>
        public Zendenia.Net.Mime.MediaType MediaType { get; set; }
        /// <summary>
        /// Gets or sets the quality factor that indicates the relative degree of preference.
        /// </summary>
        public double? Quality { get; set; }

        /// <summary>
        /// Returns a deep copy of the current object.
        /// </summary>
        public MediaTypeHeader Copy()
        {
            return new MediaTypeHeader { MediaType = MediaType, Quality = Quality };
        }
        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        public bool IsEqual(MediaTypeHeader obj)
        {
            return IsEqual(this, obj);
        }
        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="item1">The objects to compare.</param>
        /// <param name="item2">The objects to compare with.</param>
        public static bool IsEqual(MediaTypeHeader item1, MediaTypeHeader item2)
        {
            if (item1 == null)
            {
                if (item2 == null)
                    return true;
                return false;
            }
            if (item2 == null)
                return false;

            // The media types are compared with the != operator of their type.
            if (item1.MediaType != item2.MediaType)
                return false;
            // null equals only null, so a header with no quality differs from one with q=1.
            if (item1.Quality != item2.Quality)
                return false;

            return true;
        }
    }
}
