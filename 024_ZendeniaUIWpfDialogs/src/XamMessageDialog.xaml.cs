/*
 * Presents a MessageContext in a dialog window. Show fills the header and text, turns each message
 * option into a button, and hands the window to WindowManager for the given owner. Clicking a
 * button appends that option to the message's Answers and closes the window. When the window's
 * state changes to Hidden, the stored callback receives the same message, so it sees every answer
 * recorded by then.
 */
using Infragistics.Controls.Interactions;
using Zendenia.UI;
using Zendenia.UI.Dialogs;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Zendenia.UI.Wpf.Dialogs
{
	/// <summary>
	/// Interaction logic for XamMessageDialog.xaml
	/// </summary>
	public partial class XamMessageDialog : XamDialogWindow
	{
		#region Private Fields

		private MessageContext mMessage;
		private Func<MessageContext, Task> mCallback;

		#endregion

		#region Public Methods

		public void Show(MessageContext message, Func<MessageContext, Task> callback, object owner)
		{
			if (message == null)
				throw new ArgumentNullException("message");

			this.Message = message;
			this.Header = message.Title;
			this.txtMessage.Text = message.Message;

			// With no options, an Ok option is added to the caller's own MessageOptions, so the
			// passed-in message itself is changed.
			if (message.MessageOptions.Count == 0)
				message.MessageOptions.AddOk(true, true);
			// Clearing first keeps buttons from an earlier Show on the same instance from piling
			// up.
			this.ButtonPanel.Children.Clear();
			foreach (var item in message.MessageOptions)
			{
				var button = new Button();
				button.Content = item.Message;
				button.Padding = new Thickness(10, 1, 10, 1);
				// Only buttons after the first get a left margin, which gives a 5-unit gap between
				// neighbours and none before the first.
				if (this.ButtonPanel.Children.Count > 0)
					button.Margin = new Thickness(5, 0, 0, 0);
				if (message.MessageOptions.DefaultMessageOptionId == item.Id)
					button.IsDefault = true;
				if (message.MessageOptions.CancelMessageOptionId == item.Id)
					button.IsCancel = true;
				// The option is stored in Tag so the shared click handler knows which answer was
				// chosen.
				button.Tag = item;
				button.Click += button_Click;
				this.ButtonPanel.Children.Add(button);
			}

			this.Callback = callback;
			WindowManager.AddControlToWindow(this, owner);
		}

		#endregion

		#region Private Properties

		private MessageContext Message
		{
			get { return mMessage; }
			set { mMessage = value; }
		}
		private Func<MessageContext, Task> Callback
		{
			get { return mCallback; }
			set { mCallback = value; }
		}

		#endregion

		#region Private Methods

		private void button_Click(object sender, RoutedEventArgs e)
		{
			var button = sender as Button;
			var messageOption = button.Tag as MessageOption;

			// The answer is recorded before Close so it is already in Answers when the callback
			// runs.
			this.Message.Answers.Add(messageOption);
			this.Close();
		}
		private async void XamDialogWindow_WindowStateChanged(object sender, WindowStateChangedEventArgs e)
		{
			if (e.NewWindowState == Infragistics.Controls.Interactions.WindowState.Hidden)
			{
				if (this.Callback != null)
				{
					var task = this.Callback(this.Message);
					// The callback may return null, and a null task is simply not awaited.
					if (task != null)
						await task;
				}
			}
		}

		#endregion

		#region Constructors

		public XamMessageDialog()
		{
			InitializeComponent();
			// Sets the XAML language to the current thread culture so bound values are formatted
			// for that culture.
			this.Language = XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
		}

		#endregion

	}
}
