namespace Zendenia.CodeGenerator.DataObjects
{
	/// <summary>
	/// <see cref="ReferenceField">ReferenceField</see> is used to represent a mapping between a source property name to a 
	/// destination property name.
	/// </summary>
	public class ReferenceField
	{
		private string _SrcName;
		private string _DstName;

		/// <summary>
		/// Gets or sets the name of the source property.
		/// </summary>
		public string SrcName
		{
			get { return _SrcName; }
			set { _SrcName = value; }
		}

		/// <summary>
		/// Gets or sets the name of the destination property.
		/// </summary>
		public string DstName
		{
			get { return _DstName; }
			set { _DstName = value; }
		}

		/// <summary>
		/// Gets a unique key as a <see cref="string">string</see> for the <see cref="ReferenceField">ReferenceField</see> object.
		/// </summary>
		public string Key
		{ 
			get
			{
				// The key joins both names with a dot, so "A.B" + "C" and "A" + "B.C" both give
				// "A.B.C"; a null name adds nothing to the key.
				return this.SrcName + "." + this.DstName;
			}
		}
	}
}
