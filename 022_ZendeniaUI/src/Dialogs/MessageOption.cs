/*
 * A single dialog choice pairing an id, matched case-insensitively by MessageOptionCollection,
 * with the display text that ToString returns. Copy builds an empty instance through the private
 * constructor and then calls Import, which overwrites both values.
 */
using System;

namespace Zendenia.UI.Dialogs
{
	public class MessageOption
	{
		#region Public Properties

		public string Id { get; private set; }
		public string Message { get; private set; }

		#endregion
		#region Public Methods

		public MessageOption Copy()
		{
			var instance = new MessageOption();

			instance.Import(this);

			return instance;
		}
		public void Import(MessageOption item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			this.Id = item.Id;
			this.Message = item.Message;
		}
		public override string ToString()
		{
			return this.Message;
		}

		#endregion
		#region Private Constructors

		private MessageOption()
		{
		}

		#endregion
		#region Public Constructors

		public MessageOption(string id, string message)
		{
			this.Id = id;
			this.Message = message;
		}

		#endregion
	}
}
