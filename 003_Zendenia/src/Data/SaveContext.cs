namespace Zendenia.Data
{
	/// <summary>
	/// Represents the item of a save operation with its settings.
	/// </summary>
	public class SaveContext<T> : CriteriaBase, ISaveContext
	{
		#region Public Properties

		public T Item { get; set; }
		public SaveSettings Settings { get; set; }

		#endregion

		#region Public Methods

		/// <summary>
		/// Without settings the mode is Default.
		/// </summary>
		public SaveMode GetSaveMode()
		{
			return this.Settings != null ? this.Settings.Mode : SaveMode.Default;
		}

		#endregion

		#region ISaveContext Members

		object ISaveContext.Item
		{
			get { return this.Item; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="SaveContext{T}"/> class.
		/// </summary>
		public SaveContext()
		{
		}
		/// <summary>
		/// Initializes an instance of the <see cref="SaveContext{T}"/> class.
		/// </summary>
		public SaveContext(T item, SaveSettings settings)
		{
			this.Item = item;
			this.Settings = settings;
		}

		#endregion
	}
}
