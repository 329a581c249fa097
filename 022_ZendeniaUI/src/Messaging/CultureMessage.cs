/*
 * A message with no payload; the static Publish helper creates one for the given sender and sends
 * it through EventManager.
 */
using MvvmCross.Plugins.Messenger;

namespace Zendenia.UI.Messaging
{
   public class CultureMessage : MvxMessage
   {
      #region Methods

      public static void Publish(object sender)
      {
         EventManager.Publish(new CultureMessage(sender));
      }

      #endregion

      #region Construction

      public CultureMessage(object sender) : base(sender)
      {

      }

      #endregion
   }
}
