/*
 * Holds the data for a change in busy state. The event args carry a busy flag, a message and a
 * scope, and BusyContext is a message-and-scope pair that converts to and from a string through
 * the current serializer.
 */
using Zendenia.Serialization;

namespace Zendenia.UI.Messaging
{
   public class BusyChangedEventArgs : System.EventArgs
   {
      #region Construction

      public BusyChangedEventArgs(bool isBusy, string message, string scope)
      {
         IsBusy = isBusy;
         Message = message;
         Scope = scope;
      }

      #endregion

      #region Properties

      /// <summary>
      /// Unlike Message and Scope, this can be set only by the constructor or a subclass.
      /// </summary>
      public bool IsBusy { get; protected set; }
      public string Message { get; set; }
      public string Scope { get; set; }

      #endregion
   }
   public class BusyContext
   {
      #region Methods

      public static BusyContext Create(string message, string scope)
      {
         return new BusyContext { Message = message, Scope = scope };
      }
      public static BusyContext Deserialize(string context)
      {
         // Passes the serializer a factory for an empty BusyContext, along with the string to
         // read.
         return SerializerManager.Current.TryDeserialize(context, () => new BusyContext());
      }
      public string Serialize() { return Serialize(this); }
      public static string Serialize(BusyContext context)
      {
         return SerializerManager.Current.SerializeObject(context);
      }
      public static string Serialize(string message, string scope)
      {
         return Serialize(Create(message, scope));
      }

      #endregion

      #region Properties

      public string Message { get; set; }
      public string Scope { get; set; }

      #endregion
   }
}
