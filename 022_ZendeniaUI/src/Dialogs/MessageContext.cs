/*
 * Holds the data for one dialog message (title, text, message type, offered options and chosen
 * answers) and builds common preset variants. The static factories go through the public
 * constructor and then fill MessageOptions with an Ok, Ok/Cancel, Yes/No or Yes/No/Cancel set.
 * Copy goes through the private constructor and Import, so the new instance owns its own
 * collections. AnswerIsYes reads whatever Answers currently holds.
 */
using System;

namespace Zendenia.UI.Dialogs
{
	public class MessageContext
	{
		#region Public Properties

		public string Title { get; set; }
		public string Message { get; set; }
		public bool AllowMultipleSelect { get; set; }
		public MessageType MessageType { get; set; }
		/// <summary>
		/// Both collections have private setters and are created by each constructor, so they are
		/// never null on a constructed instance.
		/// </summary>
		public MessageOptionCollection Answers { get; private set; }
		public MessageOptionCollection MessageOptions { get; private set; }

		#endregion
		#region Public Properties (Virtual)

		public bool AnswerIsYes
		{
			get { return this.Answers.AnswerIsYes; }
		}

		#endregion
		#region Public Methods

		public MessageContext Copy()
		{
			var instance = new MessageContext();

			instance.Import(this);

			return instance;
		}
		/// <summary>
		/// Imports into the existing collections rather than replacing them, so references already
		/// held to this instance's collections stay valid. The default and cancel option ids are
		/// copied explicitly after the options themselves. A null item throws
		/// ArgumentNullException.
		/// </summary>
		public void Import(MessageContext item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			this.Title = item.Title;
			this.Message = item.Message;
			this.AllowMultipleSelect = item.AllowMultipleSelect;
			this.MessageType = item.MessageType;
			this.Answers.Import(item.Answers);
			this.MessageOptions.Import(item.MessageOptions);
			this.MessageOptions.DefaultMessageOptionId = item.MessageOptions.DefaultMessageOptionId;
			this.MessageOptions.CancelMessageOptionId = item.MessageOptions.CancelMessageOptionId;
		}

		#endregion
		#region Public Methods (Static)

		public static MessageContext NewMessageContext(string title, string message, MessageType messageType)
		{
			// Every factory passes false, so preset dialogs never allow multiple selection.
			var instance = new MessageContext(title, message, false, messageType);

			instance.MessageOptions.AddOk(true, true);

			return instance;
		}
		public static MessageContext NewOkCancelMessageContext(string title, string message, MessageType messageType, bool okIsDefault)
		{
			var instance = new MessageContext(title, message, false, messageType);

			// The default option is chosen by its text; for example, okIsDefault false passes
			// "Cancel".
			if (okIsDefault)
				instance.MessageOptions.AddOkCancel("Ok");
			else
				instance.MessageOptions.AddOkCancel("Cancel");

			return instance;
		}
		public static MessageContext NewYesNoMessageContext(string title, string message, MessageType messageType, bool yesIsDefault)
		{
			var instance = new MessageContext(title, message, false, messageType);

			if (yesIsDefault)
				instance.MessageOptions.AddYesNo("Yes");
			else
				instance.MessageOptions.AddYesNo("No");

			return instance;
		}
		public static MessageContext NewYesNoCancelMessageContext(string title, string message, MessageType messageType, bool yesIsDefault)
		{
			var instance = new MessageContext(title, message, false, messageType);

			if (yesIsDefault)
				instance.MessageOptions.AddYesNoCancel("Yes");
			else
				instance.MessageOptions.AddYesNoCancel("No");

			return instance;
		}

		#endregion
		#region Private Constructors

		/// <summary>
		/// Used by Copy; Import then overwrites every value set here.
		/// </summary>
		private MessageContext()
		{
			this.MessageType = Dialogs.MessageType.Information;
			this.Answers = new MessageOptionCollection();
			this.MessageOptions = new MessageOptionCollection();
		}

		#endregion
		#region Public Constructors

		public MessageContext(string title, string message, bool allowMultipleSelect, MessageType messageType)
		{
			this.Title = title;
			this.Message = message;
			this.AllowMultipleSelect = allowMultipleSelect;
			this.MessageType = messageType;
			this.Answers = new MessageOptionCollection();
			this.MessageOptions = new MessageOptionCollection();
		}

		#endregion
	}
}
