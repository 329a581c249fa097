/*
 * A messenger message that carries an application status, a context string and a setup-completed
 * flag from the given sender.
 */
using MvvmCross.Plugins.Messenger;

namespace Zendenia.UI.Messaging
{
   public class ApplicationMessage : MvxMessage
   {
      public ApplicationMessage(object sender) : base(sender)
      {
      }

      #region Properties

      public ApplicationStatus Status { get; set; }
      public string Context { get; set; }
      public bool SetupCompleted { get; set; }

      #endregion
   }
}
