namespace Zendenia.Serialization
{
	public static class JavaScriptObjectNotation
	{
		#region Methods

		/// <summary>
		/// Writes the value as JSON text through the shared serializer.
		/// </summary>
		public static string Format(object value)
		{
			return SerializerManager.Current.SerializeObject(value);
		}

		#endregion
	}
}
